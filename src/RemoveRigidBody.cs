/*
 * Removes this object's Rigidbody on Start.
 */
using UnityEngine;

public class RemoveRigidBody : MonoBehaviour {
	
	void Start(){
		Destroy (GetComponent<Rigidbody> ());
	}
}
