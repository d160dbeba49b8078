/*
 * Moves all children to the scene root, then destroys itself, so the children survive.
 */
using UnityEngine;

public class RemoveChilds : MonoBehaviour {

	void Awake(){
		transform.DetachChildren ();
		Destroy (this.gameObject);
	}
}
