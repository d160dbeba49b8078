/*
 * Drives an NPC's Animator for outside callers. Each play method fires one state (the Hit trigger,
 * or the IsHit or Die bools) and clears the run, shoot, idle and sit bools so no other state
 * competes with it. The Animator is cached in Start, so these methods need Start to have run
 * first.
 */
using UnityEngine;

public class NPCAnimationController : MonoBehaviour {
	private Animator NPCanim;
		// Use this for initialization
	void Start () {
	
		NPCanim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void enableAI()
	{
	}
	public void disableAI()
	{
		// Only the BehaviorTree component is switched off; the NPC's other components keep
		// running.
		if(GetComponent<BehaviorDesigner.Runtime.BehaviorTree>())
			GetComponent<BehaviorDesigner.Runtime.BehaviorTree>().enabled = false;
	}


	public void playHitAnimation()
	{
		NPCanim.SetTrigger("Hit");
		NPCanim.SetBool("IsShoot",false);
		NPCanim.SetBool("IsRun",false);
		NPCanim.SetBool("IsIdle",false);
		NPCanim.SetBool("ShoutNow",false);
		NPCanim.SetBool("IsSit",false);
		NPCanim.SetBool("IsSitIdle",false);
	}
	public void PlayGrabAnimation()
	{
		// Making the body kinematic and disabling every collider on it and its children stops
		// physics from moving the grabbed NPC.
		if(GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().isKinematic = true;
		
		
		Collider[] collidersComponents = GetComponentsInChildren<Collider>();
		foreach (Collider c in collidersComponents)
		{
			c.enabled = false;
		}
		NPCanim.SetBool("IsHit", true );
		NPCanim.SetBool("IsShoot",false);
		NPCanim.SetBool("IsRun",false);
		NPCanim.SetBool("IsIdle",false);
		NPCanim.SetBool("ShoutNow",false);
		NPCanim.SetBool("IsSit",false);
		NPCanim.SetBool("IsSitIdle",false);
		
	}
	public void playDeathAnimation()
	{
		// When a ragdoll reference exists, the ragdoll replaces the Die animation and no Animator
		// bools are changed.
		if(GetComponent<RagdollObjectRefrence>())
		{
			GetComponent<RagdollObjectRefrence>().ActivateRagdoll();
			return;
		}
		
		NPCanim.SetBool("Die",  true );
		NPCanim.SetBool("flight",  false );
		NPCanim.SetBool("IsHit",  false );
		NPCanim.SetBool("IsShoot",  false );
		NPCanim.SetBool("IsRun",  false );
		NPCanim.SetBool("Run",  false );
		NPCanim.SetBool("IsIdle",  false );
		NPCanim.SetBool("ShoutNow",false);
		NPCanim.SetBool("IsSit",false);
		NPCanim.SetBool("IsSitIdle",false);

	}
}
