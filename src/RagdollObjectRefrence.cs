/*
 * Swaps this object for its prepared ragdoll. Each activation enables the ragdoll and detaches it
 * from its parent, so it outlives this object's Destroy, then destroys this object. The variants
 * differ only in the impulses applied to the ragdoll's first child Rigidbody.
 */
using UnityEngine;

public class RagdollObjectRefrence : MonoBehaviour {
	public GameObject ragdollRefrence;
	public bool isMenu = false;


	public void ActivateRagdoll(){
		ragdollRefrence.SetActive (true);
		ragdollRefrence.transform.parent = null;
		if(!isMenu){
			ragdollRefrence.GetComponentInChildren<Rigidbody>().AddForce(SingletonForScripts<References>.Instance.player.transform.forward*10,ForceMode.Impulse);
			ragdollRefrence.GetComponentInChildren<Rigidbody>().AddForce(SingletonForScripts<References>.Instance.player.transform.up*5,ForceMode.Impulse);
		}else{
			// Menu ragdolls are pushed back along this object's forward and strongly upward, and
			// are never removed on a timer.
			ragdollRefrence.GetComponentInChildren<Rigidbody>().AddForce(-transform.forward*15,ForceMode.Impulse);
			ragdollRefrence.GetComponentInChildren<Rigidbody>().AddForce(transform.up*150,ForceMode.Impulse);
		}
		if(!isMenu){
			Destroy (ragdollRefrence, 4);
		}
		Destroy (this.gameObject);
	}
	public GameObject JustActivateRagdoll(){
		ragdollRefrence.SetActive (true);
		ragdollRefrence.transform.parent = null;
		Destroy (this.gameObject);
		return ragdollRefrence;
	}

	public void ActivateRagdoll(Vector3 playerPosition,Vector3 humanPosition){
		Vector3 relativeDirection = playerPosition - humanPosition;
		// Only z survives. Player (3,0,5) and human (1,0,2) give (0,0,3), so the ragdoll receives
		// (0,0,-180) plus the player's up times 60.
		relativeDirection.x = relativeDirection.y = 0;
	
		ActivateRagdoll (-relativeDirection);
	}

	public void ActivateRagdoll(Vector3 direction){
		ragdollRefrence.SetActive (true);
		ragdollRefrence.transform.parent = null;
		ragdollRefrence.GetComponentInChildren<Rigidbody>().AddForce(direction*60,ForceMode.Impulse);
		ragdollRefrence.GetComponentInChildren<Rigidbody>().AddForce(SingletonForScripts<References>.Instance.player.transform.up*60,ForceMode.Impulse);

		Destroy (this.gameObject);
	}
}
