/*
 * On entering its state, clears the animator's "isIdle" flag.
 */
using UnityEngine;

public class JumpAndLand : StateMachineBehaviour {
	
	override public void OnStateEnter( Animator animator, AnimatorStateInfo stateInfo, int layerIndex  )
	{
		animator.SetBool("isIdle" ,false);
	}
	
}
