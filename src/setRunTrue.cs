using UnityEngine;

public class setRunTrue : StateMachineBehaviour
{
    // OnStateEnter is called before OnStateEnter is called on any state inside this state machine
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetBool("BiteLow", false);
        animator.SetBool("BiteHigh", false);
        animator.SetBool("Walk", false);
        animator.SetBool("Swim", false);
        animator.SetBool("GetHit", false);
    }

}
