/*
 * Disables the parent's NavMeshAgent, Animator and WanderingAI while this renderer is off-screen
 * and enables them again when it is seen. Start applies the off-screen state first.
 */
using UnityEngine;

public class RendererBasedOptimization : MonoBehaviour {

	private Animator animator;
	private NavMeshAgent agent;
	private WanderingAI wanderingAI;

	void Start() {
		animator = GetComponentInParent<Animator>();
		agent = GetComponentInParent<NavMeshAgent>();
		wanderingAI = GetComponentInParent<WanderingAI>();
		OnBecameInvisible();
	}

	void OnBecameVisible()
	{
		if(agent)
			agent.enabled = true;
		if(animator)
			animator.enabled = true;
		if(wanderingAI)
			wanderingAI.enabled = true;
	}
	void OnBecameInvisible()
	{
		// The agent is turned off only while it is on the NavMesh.
		if(agent && agent.isOnNavMesh)
			agent.enabled = false;
		if(animator)
			animator.enabled = false;
		if(wanderingAI)
			wanderingAI.enabled = false;
	}
}
