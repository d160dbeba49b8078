using UnityEngine;

public class Attack : StateMachineBehaviour
{
    // OnStateEnter is called before OnStateEnter is called on any state inside this state machine
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        Variables.isAttack = true;
        if (animator.transform.CompareTag("Player"))
        {
            animator.transform.GetComponent<PlayerController>().isBusy = true;
        }
    }

    // OnStateUpdate is called before OnStateUpdate is called on any state inside this state machine
    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }

    // OnStateExit is called before OnStateExit is called on any state inside this state machine
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetInteger("attack", 0);
        Variables.isAttack = false;
        if (animator.transform.CompareTag("Player"))
        {
            animator.transform.GetComponent<PlayerController>().isBusy = false;
        }
    }
}
