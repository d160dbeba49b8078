/*
 * Moves a traffic car around a loop of waypoints taken from the children of path. Update steers
 * toward the current waypoint, and FixedUpdate moves the Rigidbody forward. Trigger contact with
 * listed tags pauses the car and its wheels, and exit resumes them.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrafficAI : MonoBehaviour
{
	public Transform path;
	public float speed;
	GameObject temp;
	List<Transform> waypoints;

	Rigidbody attached_rigidbody;
	public int currentWaypointIndex = 0;
	public bool active = true;


	RotateBehaviour[] wheelControllers;

	// Use this for initialization
	void Start () {
		attached_rigidbody = GetComponent<Rigidbody> ();

		wheelControllers = transform.GetComponentsInChildren<RotateBehaviour> ();

		waypoints = new List<Transform> ();

		// Child order defines the route, and path needs at least one child because Update indexes
		// the list directly.
		for (int i = 0; i < path.childCount; i++) {
			waypoints.Add (path.GetChild (i));
		}
	}
	
	// Update is called once per frame
	void Update () {

		if (active) {
			transform.LookAt (waypoints [currentWaypointIndex]);
			// Arriving within 0.5 units advances the index. With 4 waypoints, reaching index 3
			// gives 4, which wraps back to 0.
			if (Vector3.Distance (transform.position, waypoints [currentWaypointIndex].position) < 0.5f) {
				currentWaypointIndex ++; 
			}
			if (currentWaypointIndex >= waypoints.Count) {
				currentWaypointIndex = 0;
			}
		}
	}

	void FixedUpdate ()
	{
		if (active) {
			attached_rigidbody.MovePosition (transform.position + transform.forward * speed * Time.deltaTime);

		} else {
			// When stopped, the wheels stop spinning and this component disables itself until
			// OnTriggerExit re-enables it.
			for (int i = 0; i < wheelControllers.Length; i++) {
				wheelControllers [i].enabled = false;
			}
			enabled = false;
		}
	}



	void OnTriggerEnter(Collider collide){
		// Enter and exit check the same four tags. Any single exit resumes the car, even if
		// another listed collider still overlaps it.
		if (collide.CompareTag ("Player") || collide.CompareTag ("SuperVillian") || collide.CompareTag ("Enemy") || collide.CompareTag ("TrafficCar")) {
			active = false;
		}
	}

	void OnTriggerExit(Collider collide){
		if (collide.CompareTag ("Player") || collide.CompareTag ("Enemy") || collide.CompareTag ("SuperVillian") || collide.CompareTag ("TrafficCar")) {
			active = true;
			enabled = true;
			foreach (RotateBehaviour wheel in transform.GetComponentsInChildren<RotateBehaviour> ()) {
				wheel.enabled = true;
			}
		}
	}
}
