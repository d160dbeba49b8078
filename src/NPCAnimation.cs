/*
 * Wraps an NPC's Animator with named calls that set its IsIdle, IsLocomotion, IsMove, IsAttack,
 * IsDeath and Speed parameters. Each state call raises its own flag and lowers some of the others.
 */
using UnityEngine;

public class NPCAnimation
{
    Animator NPCAnim;
    public NPCAnimation(Animator animator)
    {
        NPCAnim = animator;
    }

    public void turnOnAnimator()
    {
        NPCAnim.enabled = true;
    }

    public void turnOffAnimator()
    {
        NPCAnim.enabled = false;
    }

    /// <summary>
    /// Despite the name, this reads the named bool parameter, not the playing state.
    /// </summary>
    public bool currentAnimationEquals(string animationState)
    {
        return NPCAnim.GetBool(animationState);
    }

    public float currentAnimationBlendEquals(string animationState)
    {
        return NPCAnim.GetFloat(animationState);
    }

    public void idleAnimation()
    {
        NPCAnim.SetBool("IsIdle", true);
        NPCAnim.SetBool("IsLocomotion", false);
        NPCAnim.SetBool("IsAttack", false);
    }

    public void locomotionAnimation()
    {
        NPCAnim.SetBool("IsIdle", false);
        NPCAnim.SetBool("IsLocomotion", true);
        NPCAnim.SetBool("IsAttack", false);
    }

    public void moveAnimation()
    {
        // It leaves IsLocomotion as it was, and none of the other calls lower IsMove.
        NPCAnim.SetBool("IsIdle", false);
        NPCAnim.SetBool("IsMove", true);
        NPCAnim.SetBool("IsAttack", false);
    }

    public void setLocomotionSpeed(float speed)
    {
        NPCAnim.SetFloat("Speed", speed);
    }

    public void attackAnimation()
    {
        NPCAnim.SetTrigger("IsAttack");
    }

    public void deathAnimation()
    {
        NPCAnim.SetBool("IsIdle", false);
        NPCAnim.SetBool("IsLocomotion", false);
        NPCAnim.SetBool("IsAttack", false);
        NPCAnim.SetBool("IsDeath", true);
    }

    private bool isAnimationAvailable(string layerName, string animationName)
    {
        // Resolves the layer by name and the state by its hashed name; returns true if that layer
        // contains that state.
        return NPCAnim.HasState(NPCAnim.GetLayerIndex(layerName), Animator.StringToHash(animationName));
    }
}
