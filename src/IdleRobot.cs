/*
 * Animator state behaviour: when a Player-tagged animator enters this state, it resets
 * superattack, attack and idle to 0. It also clears isBusy on the PlayerController found on the
 * animator's parent, not on the animator object.
 */
using UnityEngine;

public class IdleRobot : StateMachineBehaviour {
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (animator.transform.CompareTag("Player"))
        {
            animator.SetInteger("superattack", 0);
            animator.SetInteger("attack", 0);
            animator.SetInteger("idle", 0);
            animator.transform.parent.GetComponent<PlayerController>().isBusy = false;
        }
    }

    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {

    }

}
