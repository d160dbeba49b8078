using UnityEngine;

/// <summary>
/// Adding this component also adds a Rigidbody if the object has none.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class IKCtrl : MonoBehaviour
{
    Animator animator;

    [SerializeField]
    bool ikActive = false;
    [SerializeField]
    Transform rightHandObj = null;        // The object the right hand should reach out and touch (drag the desired object here in the inspctor).
   
    void Awake()
    {
        //Get an instance of the animator:
        animator = GetComponent<Animator>();
    }

    /// <summary>
    /// The Animator only calls this when IK Pass is enabled on one of its layers.
    /// </summary>
    void OnAnimatorIK()
    {


        if (animator)
        {

            //if the IK is active, set the position and rotation directly to the goal:
            if (ikActive)
            {

                // A weight of 1 makes the hand follow the goal fully instead of blending with the
                // animation.
                animator.SetIKPositionWeight(AvatarIKGoal.RightHand, 1.0f);
                animator.SetIKRotationWeight(AvatarIKGoal.RightHand, 1.0f);
                //Rigth hand:
                if (rightHandObj)
                {
                    animator.SetIKPosition(AvatarIKGoal.RightHand, rightHandObj.position);
                    animator.SetIKRotation(AvatarIKGoal.RightHand, rightHandObj.rotation);
                }
                //If the IK is not active, set the position and rotation of the hand back to the original position:
            }
            else
            {

                // A weight of zero hands the right hand back to the animation.
                animator.SetIKPositionWeight(AvatarIKGoal.RightHand, 0f);
                animator.SetIKRotationWeight(AvatarIKGoal.RightHand, 0f);

            }
        }
    }
}
