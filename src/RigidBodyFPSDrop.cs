/*
 * Disables itself when no Rigidbody is present, and sets working one second after Start.
 */
using UnityEngine;

public class RigidBodyFPSDrop: MonoBehaviour {
	Rigidbody body;
	Transform player;
	bool working;
	// Use this for initialization
	void Start () {
		body = GetComponent<Rigidbody> ();
		player = GameObject.FindGameObjectWithTag("Player").transform;
		if(!body)
		GetComponent<RigidBodyFPSDrop> ().enabled = false;
		Invoke ("setWorking", 1);
	}

	void FixedUpdate () {
	}

	void setWorking(){
		working = true;
	}

}
