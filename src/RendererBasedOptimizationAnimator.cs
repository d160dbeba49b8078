/*
 * Turns the parent's Animator on when this renderer becomes visible and off when it becomes
 * invisible.
 */
using UnityEngine;


public class RendererBasedOptimizationAnimator : MonoBehaviour {

	private Animator animator;

	void Start() {
		animator = GetComponentInParent<Animator>();

	}
	
	void OnBecameVisible()
	{
		if(animator)
			animator.enabled = true;
	}
	void OnBecameInvisible()
	{
		if(animator)
			animator.enabled = false;
	}
}
