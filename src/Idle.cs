using UnityEngine;

public class Idle : StateMachineBehaviour
{
    // OnStateEnter is called before OnStateEnter is called on any state inside this state machine
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (animator && animator.transform.parent.CompareTag("Player"))
        {
            animator.SetInteger("superattack", 0);
            animator.SetInteger("attack", 0);
            animator.SetInteger("idle", 0);
            animator.transform.parent.GetComponent<PlayerController>().isBusy = false;
        }
    }

    // OnStateExit is called before OnStateExit is called on any state inside this state machine
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

    }
}
