/*
 * Turns the parent Animator and the WanderingAI on and off as this renderer enters and leaves
 * camera view.
 */
using UnityEngine;

public class RendrerPerformanceOptimization : MonoBehaviour {

	MeshRenderer meshRendrer;
	SkinnedMeshRenderer skinMeshRendrer;
	Animator anim;
	WanderingAI ai;

	void Awake(){
		if (GetComponent<MeshRenderer> ()) {
			meshRendrer = GetComponent<MeshRenderer> ();
		} else if (GetComponent<SkinnedMeshRenderer> ()) {
			skinMeshRendrer = GetComponent<SkinnedMeshRenderer> ();
		}
		if (GetComponentInParent<Animator> ()) {
			anim = GetComponentInParent<Animator> ();
		}
		ai = GetComponent<WanderingAI> ();
		// Both start disabled and stay off until Unity first reports the renderer visible.
		OnBecameInvisible ();

	}
	void OnBecameVisible(){
		if (anim) {
			anim.enabled = true;
		}
		if (ai) {
			ai.enabled = true;
		}
	}
	void OnBecameInvisible(){
		if (anim) {
			anim.enabled = false;
		}
		if (ai) {
			ai.enabled = false;
		}
	}
}
