/*
 * When the animator enters the state holding this behaviour, the idle, walk-back, run, die and
 * attack flags are all cleared.
 */
using UnityEngine;

public class Hit : StateMachineBehaviour {


	override public void OnStateEnter( Animator animator, AnimatorStateInfo stateInfo, int layerIndex  )
	{
		animator.SetBool("isIdle" ,false);

		animator.SetBool("isWalkBack" ,false);

		animator.SetBool("isRun" ,false);

		animator.SetBool("isDie" ,false);

		animator.SetBool("isAttack" ,false);
	}


}
