/*
 * Drives a Unity Animator through named bool and float parameters. The five state methods that set
 * flags (Idle, Run, Walk, GetHit, Death) each set their own bool true and clear the other five
 * listed flags. That leaves the controller with exactly one of those flags raised. isAttack is
 * only ever cleared here.
 */
using UnityEngine;

public class PlayerAnimation {
	private Animator  playerAnim; 

	public PlayerAnimation(Animator animator)
	{
		playerAnim = animator;
	}


	/// <summary>
	/// Returns the current value of the bool parameter named animationState. It does not report
	/// which animator state is actually playing.
	/// </summary>
	public bool  CurrentAnimationEquals(string animationState)
	{
		return playerAnim.GetBool (animationState);
	}

	/// <summary>
	/// Returns the float parameter named animationState, such as a blend value.
	/// </summary>
	public float  CurrentAnimationBlendEquals(string animationState)
	{
		return playerAnim.GetFloat (animationState);
	}

	public void IdleAnimation()
	{
		playerAnim.SetBool ("isIdle" , true);
		playerAnim.SetBool ("isWalkBack" , false);
		playerAnim.SetBool ("isRun" , false);
		playerAnim.SetBool ("getHit" , false);
		playerAnim.SetBool ("isDie" , false);
		playerAnim.SetBool ("isAttack" , false);

	}

	public void RunAnimation()
	{
		playerAnim.SetBool ("isWalkBack" , false);
		playerAnim.SetBool ("isRun" , true);
		playerAnim.SetBool ("getHit" , false);
		playerAnim.SetBool ("isDie" , false);
		playerAnim.SetBool ("isIdle" , false);
		playerAnim.SetBool ("isAttack" , false);
		
	}

	public void WalkAnimation()
	{
		playerAnim.SetBool ("isWalkBack" , true);
		playerAnim.SetBool ("isRun" , false);
		playerAnim.SetBool ("getHit" , false);
		playerAnim.SetBool ("isDie" , false);
		playerAnim.SetBool ("isIdle" , false);
		playerAnim.SetBool ("isAttack" , false);
	}

	/// <summary>
	/// Touches no parameters, so whichever flag was last raised stays raised.
	/// </summary>
	public void SwimAnimation()
	{
		
	}

	public void GetHitAnimation()
	{
		playerAnim.SetBool ("getHit" , true);
		playerAnim.SetBool ("isWalkBack" , false);
		playerAnim.SetBool ("isRun" , false);
		playerAnim.SetBool ("isDie" , false);
		playerAnim.SetBool ("isIdle" , false);
		playerAnim.SetBool ("isAttack" , false);
	}

	public void DeathAnimation()
	{
		playerAnim.SetBool ("isDie" , true);
		playerAnim.SetBool ("isWalkBack" , false);
		playerAnim.SetBool ("isRun" , false);
		playerAnim.SetBool ("getHit" , false);
		playerAnim.SetBool ("isIdle" , false);
		playerAnim.SetBool ("isAttack" , false);
	}
}
