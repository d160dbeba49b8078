using UnityEngine;

public class RotateBehaviour : MonoBehaviour {

	// Use this for initialization
	public Vector3 RotationAmount;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// RotationAmount is degrees per second about local axes, independent of frame rate.
		transform.Rotate (RotationAmount * Time.deltaTime);
	
	}
}
