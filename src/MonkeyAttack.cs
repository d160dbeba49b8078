/*
 * Animator state behaviour that marks an attack in progress while its state plays. On entry it
 * sets Variables.isAttack, and for the player it marks the PlayerController busy and disables the
 * CharacterController. On exit it reverses these, restores normal time scale, resets the camera
 * follow and clears the attack values.
 */
using UnityEngine;
using UnityStandardAssets.Utility;

public class MonkeyAttack : StateMachineBehaviour
{
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        Variables.isAttack = true;
        if (animator.transform.CompareTag("Player"))
        {
            animator.GetComponent<PlayerController>().isBusy = true;
            animator.GetComponent<CharacterController>().enabled = false;
        }

    }

    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        Variables.isAttack = false;
        if (animator.transform.CompareTag("Player"))
        {
            animator.GetComponent<PlayerController>().isBusy = false;
            animator.GetComponent<CharacterController>().enabled = true;
        }
        // Applied on every exit, including for non-player animators.
        Time.timeScale = 1;
        FindObjectOfType<SmoothFollowNew>().distance = 6;
        FindObjectOfType<SmoothFollowNew>().RotationY = 0;
        animator.SetInteger("superattack", 0);
        animator.SetInteger("attack", 0);
    }
}
