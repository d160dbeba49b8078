using UnityEngine;

public class RandomGrab : StateMachineBehaviour
{
    // OnStateEnter is called before OnStateEnter is called on any state inside this state machine
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetBool("GotHit", false);
        

        if (animator.transform.CompareTag("Player"))
        {
            animator.GetComponent<PlayerController>().isBusy = true;
        }


    }

    // OnStateUpdate is called before OnStateUpdate is called on any state inside this state machine
    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (animator.transform.CompareTag("Player"))
        {
            animator.GetComponent<PlayerController>().RunImmediatelyAfterHit();
        }
    }

    // OnStateExit is called before OnStateExit is called on any state inside this state machine
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

        if (animator.transform.CompareTag("Player"))
        {
            animator.GetComponent<PlayerController>().isBusy = false;
        }

    }
}
