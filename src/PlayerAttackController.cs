/*
 * Picks attack targets around the player and reacts to the attack steps that follow. CheckAttack
 * or TwinAttackStart chooses a collider into CurrrentCollider, halts its AI and sets the Robo
 * animator's "attack" integer. KillEnemy and GrabAttack later read that integer and collider to
 * apply damage or a grab. GrabAttack, GrabAttackAnimationEvent and ChangeGrabPositionHuman pass
 * the grabbed enemy along through grabObject. The global Variables.isAttack is raised when a
 * target is chosen and lowered by endEffect, TrailEffectEnd, TwinAttackEnd, Spell2AttackEffect and
 * KillEnemy's fallback. Most remaining methods spawn effects, toggle objects, change time scale or
 * play sounds.
 */
using UnityEngine;
using System;

public class PlayerAttackController : MonoBehaviour 
{

	public GameObject Mouth;

	public GameObject GrabPosition;

	public GameObject Hand;

	public Transform Head;

	public GameObject WinEffectObj;

	[Header("Effects References")]
	public GameObject AtEffect;

	public GameObject cracks;

	public GameObject meteorRainMobileEffectTarget;

	public GameObject effectForSpell2Attack;

	public GameObject Spell2AttackTarget;

	public GameObject punchJumpStompEffect, punchJumpStompEffect2;

	public GameObject[] squashEffects;

	public GameObject TrailEffect;

	public Transform playerPlevis;

	/// <summary>
	/// Holds the result of the most recent overlap query from CheckAttack or TwinAttackStart.
	/// </summary>
	Collider[] allColliders;

	/// <summary>
	/// Target chosen by CheckAttack or TwinAttackStart. KillEnemy, GrabAttack and LateUpdate read
	/// it.
	/// </summary>
	Collider CurrrentCollider;

	public GameObject FireEffect;

	public GameObject[] hit_effects;

	public Transform player_hit_Effect_position;

	public GameObject attackPoint;

	public GameObject FirePoint;

	/// <summary>
	/// Set when a target comes from a box search, which makes LateUpdate aim Head and FirePoint at
	/// it. ThrowBall clears it.
	/// </summary>
	bool turn = false;

	/// <summary>
	/// Enemy captured by GrabAttack. It is cleared again by ChangeGrabPositionHuman.
	/// </summary>
	GameObject grabObject;

	public GameObject groundBeatEffectSmall;

	public GameObject groundBeatEffectBig;

	public Transform groundBeatEffectRightHandTransform;

	public Transform groundBeatEffectleftHandTransform;

	public GameObject laserAttack;

	public Transform laserAttackTransform;

	/// <summary>
	/// While true, LateUpdate spins this object. LaserAttack sets it and DisableLaserAttack clears
	/// it.
	/// </summary>
	bool isRotate = false;

	public GameObject stompEffect;

	public Transform stompAttackTransform;

	void Start () {
		// The laser stays hidden until LaserAttack shows it.
		laserAttack.SetActive (false);
	}

	/// <summary>
	/// Branches on the "attack" integer that CheckAttack set. For 2, the reaction depends on the
	/// target's tag: SuperVillian and Robot lose 50 health, while TrafficCar and Enemy get a stomp
	/// plus Effect7. Those four cases return early and skip AttackEffect. Other tags clear isAttack
	/// and fall through to AttackEffect.
	/// </summary>
	public void KillEnemy()
	{		
		if(SingletonForScripts<References>.Instance.RoboAnimator.GetInteger("attack") == 2){
			if (CurrrentCollider.gameObject.CompareTag ("SuperVillian")) {
				CurrrentCollider.gameObject.GetComponent<NPCSuperVillian> ().ReduceHeath (50f);
				CurrrentCollider.gameObject.GetComponent<Animator> ().SetBool ("GotHit", true);
				// The int overload of Random.Range excludes its maximum, so with 4 hit effects
				// rNum is 0 to 3.
				int rNum = UnityEngine.Random.Range (0, SingletonForScripts<References>.Instance._playerAttackController.hit_effects.Length);
				UnityEngine.Object.Destroy (UnityEngine.Object.Instantiate (SingletonForScripts<References>.Instance._playerAttackController.hit_effects [rNum], SingletonForScripts<References>.Instance._playerAttackController.player_hit_Effect_position.position, UnityEngine.Quaternion.identity), 0.3f);
				return;
			} else {
				if (CurrrentCollider.gameObject.CompareTag ("Robot")) 
				{
					CurrrentCollider.gameObject.GetComponent<EnemyHealthController>().ReduceHealthEnemy(50);
					return;
				}else{

					if (CurrrentCollider.CompareTag ("TrafficCar")) {
						AttackTarget ();
						UnityEngine.Object.Instantiate (Resources.Load ("Effects/Effect7"), SingletonForScripts<References>.Instance.player.position, Quaternion.identity);
						return;
					} else {
						if (CurrrentCollider.CompareTag ("Enemy")) {
							AttackTarget ();
							UnityEngine.Object.Instantiate (Resources.Load ("Effects/Effect7"), SingletonForScripts<References>.Instance.player.position, Quaternion.identity);
							return;
						} else
							Variables.isAttack = false;
					}
				}
			}
		}

		else if(SingletonForScripts<References>.Instance.RoboAnimator.GetInteger("attack") == 3)
		{
			// For 3, the kill is passed to the detection manager rather than using
			// CurrrentCollider. This holds even when CheckAttack found nothing and left the
			// collider null.
			SingletonForScripts<References>.Instance._npcDetectionManager.AttackTarget(Constants.AttackType.KILL);
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PUNCHSOUND);
		}
		
		AttackEffect ();
	}

	public void ThrowBall()
	{
		// Spawns at the mouth but takes FirePoint's rotation, which LateUpdate aims at the target
		// while turn is true. Only the fireball is given a 4-second lifetime.
		GameObject fireball = (GameObject)Instantiate(Resources.Load("Effects/Fireball1"), Mouth.transform.position, FirePoint.transform.rotation);
		Instantiate (Resources.Load ("Effects/FireBallLayser"), Mouth.transform.position, FirePoint.transform.rotation);
		Destroy (fireball, 4f);
		// Stops head tracking once the shot is fired.
		turn = false;
	}

	/// <summary>
	/// Runs after the Animator has posed the rig, so the head rotation set here overrides the
	/// animated pose for this frame.
	/// </summary>
	void LateUpdate()
	{		
		if(turn)
		{					
			if(CurrrentCollider != null)	
			{		
				// Robots are not tracked, because only these three tags turn the head.
				if (CurrrentCollider.CompareTag ("Enemy") || CurrrentCollider.CompareTag ("TrafficCar") || CurrrentCollider.CompareTag ("SuperVillian")) {
					Vector3 dir = CurrrentCollider.gameObject.transform.position - Head.transform.position;
					Quaternion targetToLook = Quaternion.LookRotation (dir);

					// The look rotation's Euler components are reordered and z is negated. For
					// example, a look of (10, 90, 0) becomes a local rotation of (0, 90, 10).
					Head.transform.localEulerAngles = new Vector3 (-targetToLook.eulerAngles.z, targetToLook.eulerAngles.y, targetToLook.eulerAngles.x);
					FirePoint.transform.LookAt (CurrrentCollider.gameObject.transform);
				}
			}
		}


		if (isRotate) {
			// Turns 1 degree per frame, so the spin speed follows frame rate: 60 fps gives 60
			// degrees per second.
			transform.Rotate (0, 1f, 0f);
		}
	}

	public void HitEnemy()
	{
		SingletonForScripts<References>.Instance._npcDetectionManager.AttackTarget(Constants.AttackType.HIT);
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PUNCHSOUND);
	}

	public void GrabEnemy()
	{
		SingletonForScripts<References>.Instance._npcDetectionManager.AttackTarget(Constants.AttackType.Grab);
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PUNCHSOUND);
	}

	public void Spell2AttackEffect()
	{
		Vector3 pos = transform.position;
		GameObject spellEffect = (GameObject)UnityEngine.Object.Instantiate(effectForSpell2Attack , pos , effectForSpell2Attack.transform.rotation);
		// The spawned effect is pointed at Spell2AttackTarget, and isAttack is released
		// immediately rather than when the effect ends.
		spellEffect.GetComponent<EffectSettings>().Target = Spell2AttackTarget;
		Variables.isAttack = false;
	}

	public void AttackEffect()
	{
		GameObject go = (GameObject)Instantiate (AtEffect, Hand.transform.position, AtEffect.transform.rotation);
		// Parenting the effect to Hand and zeroing its local position makes it follow the hand for
		// its 1.5-second life.
		go.transform.SetParent (Hand.transform);
		go.transform.localPosition = Vector3.zero;
		Destroy (go, 1.5f);
	}

	void CrackEffect()
	{
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.STOMPSOUND);
		// Placed 1.5 units along this object's local up from its position.
		Vector3 pos = (transform.position + transform.up * 1.5f);
		Instantiate (cracks, pos, cracks.transform.rotation);
	}

	void ThunderStormEffect()
	{
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.THUNDERSOUND);
		// Copies each component of the player position, so the lightning appears exactly at the
		// player.
		Vector3 pos = new Vector3(SingletonForScripts<References>.Instance.player.position.x ,SingletonForScripts<References>.Instance.player.position.y, SingletonForScripts<References>.Instance.player.transform.position.z);
		Instantiate(SingletonForScripts<References>.Instance.lightningEffect ,pos, SingletonForScripts<References>.Instance.lightningEffect.transform.rotation);
	}

	void FireRainEffect()
	{
	}

	public void playFightIdleEffect()
	{
	}

	public void GrabAttack()
	{

		// A car is only stopped if it has TrafficAI. Tags other than TrafficCar and Enemy leave
		// the animator and target untouched.
		if (CurrrentCollider.CompareTag ("TrafficCar") && CurrrentCollider.GetComponent<TrafficAI> ()) {
			SingletonForScripts<References>.Instance.RoboAnimator.SetInteger("superattack" , 3);
			((TrafficAI)CurrrentCollider.GetComponent (typeof(TrafficAI))).active = false;
		}

		if(CurrrentCollider.CompareTag("Enemy"))
		{
			// Its collider, wander AI and NavMeshAgent are switched off so the enemy can be
			// carried without being pushed around or moving on its own.
			grabObject = CurrrentCollider.gameObject;
			if(grabObject.GetComponent<BoxCollider>())
			{
				grabObject.GetComponent<BoxCollider>().enabled = false;
			}
			if(grabObject.GetComponent<WanderingAI>())
			{
				grabObject.GetComponent<WanderingAI>().enabled = false;
			}
			if(grabObject.GetComponent<UnityEngine.NavMeshAgent>())
			{
				grabObject.GetComponent<UnityEngine.NavMeshAgent>().enabled = false;
			}
			SingletonForScripts<References>.Instance.RoboAnimator.SetInteger("superattack" , 2);
		}
	}

	void SelectAttack()
	{ 
		SingletonForScripts<References>.Instance.RoboAnimator.SetInteger("superattack" , 2);
	}

	void playLaughSound()
	{
		SingeltonBase<SoundManager>.Instance.playOtherSound(13);
	}

	public void playHornSound()
	{
		SingeltonBase<SoundManager>.Instance.playOtherSound(12);
	}

	public void GrabAttackAnimationEvent()
	{
		// Does nothing unless GrabAttack stored an Enemy.
		if(grabObject)
		{
			SingletonForScripts<References>.Instance.ApplyGrabEffect(grabObject.GetComponent<Collider>(), Mouth, true);
			// Once untagged, the grabbed object no longer matches the tag checks in CheckAttack,
			// TwinAttackStart or LateUpdate.
			grabObject.tag = "Untagged";
		}
	}

	public void ChangeGrabPositionHuman()
	{
		// Must follow GrabAttack, because it dereferences grabObject. The object is snapped to
		// GrabPosition's origin and grabObject is released.
		grabObject.transform.SetParent (GrabPosition.transform);
		grabObject.transform.localPosition = Vector3.zero;
		grabObject = null;
	}

	void grabCalloutInvoke()
	{
		SingletonForScripts<References>.Instance._eventHandlerHUD.GrabCallOut.SetActive(false);
	}

	public void CameraShakeOnStompAttack()
	{
		// Sets the duration first, then enables the main camera's ObjectShake so it starts with
		// 0.2 seconds.
		Camera.main.GetComponent<ObjectShake>().shakeDuration = 0.2f;
		Camera.main.GetComponent<ObjectShake>().enabled = true;
	}

	public void SimpleStomp()
	{
		AttackTarget();
		CameraShakeOnStompAttack();
	}

	void ApplyEffect()
	{
		AttackTarget();
	}

	public void FaceStomp()
	{
		SingeltonBase<SoundManager>.Instance.playPlayerSound(1);
		// Invoke delays use scaled time. After TimeScaleAnimationEvent sets 0.5, ApplyEffect's
		// 1-second delay becomes 2 real seconds.
		Invoke ("HideFaceStomp", 2f);
		Invoke ("ApplyEffect", 1f);
	}

	void HideFaceStomp()
	{
	}

	public void JumpStompAnimationEvent1()
	{
		FireRainEffect();
	}

	public void JumpStompAnimationEvent2()
	{		
		CrackEffect();
		AttackTarget();
		CameraShakeOnStompAttack();
		
	}
	public void PunchJumpStompAttackEffect()
	{
		punchJumpStompEffect.SetActive(true);
	}
	public void PunchJumpStompAttack()
	{
		AttackTarget();
		punchJumpStompEffect.SetActive(false);
		punchJumpStompEffect2.SetActive(true);
		// Restores normal speed after TimeScaleAnimationEvent halved it. The second effect is
		// hidden again 5 seconds later.
		Time.timeScale = 1;
		Invoke("DisableJumpPunchEffect" , 5f);
		SingletonForScripts<References>.Instance._eventHandlerHUD.jumpPunchStompAttack = false;
	}
	void DisableJumpPunchEffect()
	{
		punchJumpStompEffect2.SetActive(false);
	}

	public void TimeScaleAnimationEvent()
	{
		// Halves the speed of the whole game, including Invoke timers. In this component only
		// PunchJumpStompAttack sets it back to 1.
		Time.timeScale = 0.5f;
	}

	void AttackTarget()
	{		
		// Every stomp-style hit in this component goes through here to the detection manager with
		// STOMP.
		SingletonForScripts<References>.Instance._npcDetectionManager.AttackTarget (Constants.AttackType.STOMP);
	}



	public void AdvancedStomp()
	{
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.STOMPSOUND);

		// Spawned 4 units in front of the player and removed after 10 seconds.
		GameObject gobj = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Effects/Electric-Crack"), transform.position + transform.forward * 4f, Quaternion.identity); 
		Destroy (gobj, 10f);
	}


	public void OnFireEffect()
	{
	}

	public void OffFireEffect()
	{
	}

	public void startEffect()
	{
	}

	public void WinEffect()
	{
		AttackTarget ();
		CrackEffect ();
		WinEffectObj.SetActive (true);
	}

	public void endEffect()
	{
		Variables.isAttack = false;
	}
		
	public void TwinAttackStart()
	{
		
		// OverlapBox takes half extents with no rotation, so this searches an axis-aligned 30 x 2
		// x 30 box centred on attackPoint.
		allColliders = Physics.OverlapBox (attackPoint.transform.position , new Vector3(15f , 1f , 15f));
		
		foreach(Collider item in allColliders)
		{
			// The first matching collider in the returned order wins, not the nearest. Its AI is
			// halted before the LionClone is sent at it.
			if(item.CompareTag("Enemy") || item.CompareTag("TrafficCar") || item.CompareTag("SuperVillian"))
			{
				CurrrentCollider = item;
				Variables.isAttack = true;
				turn = true;
				if(CurrrentCollider.GetComponent<NPCSuperVillian>())
				CurrrentCollider.GetComponent<NPCSuperVillian>().enabled = false;
				if(CurrrentCollider.GetComponent<BehaviorDesigner.Runtime.BehaviorTree>())
				CurrrentCollider.GetComponent<BehaviorDesigner.Runtime.BehaviorTree>().enabled = false;
				if(CurrrentCollider.GetComponent<NPCRobotMovement>())
				CurrrentCollider.GetComponent<NPCRobotMovement>().enabled = false;
				if(CurrrentCollider.GetComponent<UnityEngine.NavMeshAgent>())
				CurrrentCollider.GetComponent<UnityEngine.NavMeshAgent>().enabled = false;
				if(CurrrentCollider.GetComponent<WanderingAI>())
				CurrrentCollider.GetComponent<WanderingAI>().enabled = false;
				if(CurrrentCollider.GetComponent<TrafficAI>())
				CurrrentCollider.GetComponent<TrafficAI>().active = false;

				GameObject go =(GameObject) Instantiate(Resources.Load("Effects/LionClone") , transform.position , transform.rotation);
				go.GetComponent<TwinLionAttack>().target = item.transform;
				// The camera's follow target switches to the clone's EmptyBody child.
				FindObjectOfType<UnityStandardAssets.Utility.SmoothFollowNew>().target = go.transform.FindChild("EmptyBody").transform;
				return;
			}
		}
		// Reached only when no collider in the box matched.
		FindObjectOfType<EventHandlerHUD> ().ResetButtonNotinRange ();
	}

	public void TwinAttackEnd()
	{
		Variables.isAttack = false;
	}

	public void CheckAttack()
	{
		allColliders = null;
		allColliders = Physics.OverlapSphere(transform.position , 2f);
		// Cleared so a target left from a previous attack cannot carry over when nothing is found.
		CurrrentCollider = null;
		// Scans a 2-unit sphere around the player and takes the first collider with a matching
		// tag, in the order returned.
		foreach(Collider col in allColliders)
		{
			if(col.gameObject.CompareTag("SuperVillian"))
			{
				Variables.isAttack = true;
				CurrrentCollider = col;
				// SuperVillian and Robot targets both get attack type 3.
				SingletonForScripts<References>.Instance.RoboAnimator.SetInteger("attack" , 3);
				break;
			}
			else if(col.gameObject.CompareTag("Robot"))
			{
				Variables.isAttack = true;
				CurrrentCollider = col;
				SingletonForScripts<References>.Instance.RoboAnimator.SetInteger("attack" , 3);
				break;
			}
			else if(col.CompareTag("TrafficCar"))
			{
				Variables.isAttack = true;
				CurrrentCollider = col;
				if(CurrrentCollider.GetComponent<TrafficAI>())
				{
					CurrrentCollider.GetComponent<TrafficAI>().active = false;
				}
				// Range(0, 2) yields 0 or 1, giving an even chance of attack 2 or 3.
				int rNum = UnityEngine.Random.Range(0 , 2);
				if (rNum == 0) {
					SingletonForScripts<References>.Instance.RoboAnimator.SetInteger ("attack", 2);
				} else {
					SingletonForScripts<References>.Instance.RoboAnimator.SetInteger ("attack", 3);
				}
				break;
			}
			else if(col.CompareTag("Enemy"))
			{
				Variables.isAttack = true;
				// Range(0, 3) yields 0, 1 or 2. Only 0 picks attack 3, so attack 2 comes up two
				// times in three.
				int rNum = UnityEngine.Random.Range(0 , 3);
				if(rNum == 0)
				{
					CurrrentCollider = col;
					if(CurrrentCollider.GetComponent<WanderingAI>())
					{
						CurrrentCollider.GetComponent<WanderingAI>().enabled = false;
					}
					if(CurrrentCollider.GetComponent<UnityEngine.NavMeshAgent>())
					{
						CurrrentCollider.GetComponent<UnityEngine.NavMeshAgent>().enabled = false;
					}
					SingletonForScripts<References>.Instance.RoboAnimator.SetInteger("attack" , 3);
				}
				else if(rNum == 1)
				{
					CurrrentCollider = col;
					if(CurrrentCollider.GetComponent<WanderingAI>())
					{
						CurrrentCollider.GetComponent<WanderingAI>().enabled = false;
					}
					if(CurrrentCollider.GetComponent<UnityEngine.NavMeshAgent>())
					{
						CurrrentCollider.GetComponent<UnityEngine.NavMeshAgent>().enabled = false;
					}
					SingletonForScripts<References>.Instance.RoboAnimator.SetInteger("attack" , 2);
				}
				else
				{
					CurrrentCollider = col;
					if(CurrrentCollider.GetComponent<WanderingAI>())
					{
						CurrrentCollider.GetComponent<WanderingAI>().enabled = false;
					}
					if(CurrrentCollider.GetComponent<UnityEngine.NavMeshAgent>())
					{
						CurrrentCollider.GetComponent<UnityEngine.NavMeshAgent>().enabled = false;
					}
					SingletonForScripts<References>.Instance.RoboAnimator.SetInteger("attack" , 2);
				}
				break;
			}
		}
		// Nothing was in melee range, so a wider forward box is searched, 16 x 2 x 30 around
		// attackPoint.
		if(CurrrentCollider == null)
		{
			allColliders = Physics.OverlapBox (attackPoint.transform.position , new Vector3(8f , 1f , 15f));
			foreach(Collider item in allColliders)
			{
				// Robots are not matched here, so they can only be targeted from melee range.
				if(item.CompareTag("Enemy") || item.CompareTag("TrafficCar")|| item.CompareTag("SuperVillian"))
				{
					CurrrentCollider = item;
					Variables.isAttack = true;
					turn = true;
					if (CurrrentCollider.GetComponent<NPCSuperVillian> ()) {
						CurrrentCollider.GetComponent<NPCSuperVillian> ().enabled = false;
					}
					if (CurrrentCollider.GetComponent<BehaviorDesigner.Runtime.BehaviorTree> ()) {
						CurrrentCollider.GetComponent<BehaviorDesigner.Runtime.BehaviorTree> ().enabled = false;
					}
					if (CurrrentCollider.GetComponent<NPCRobotMovement> ()) {
						CurrrentCollider.GetComponent<NPCRobotMovement> ().enabled = false;
					}
					if (CurrrentCollider.GetComponent<UnityEngine.NavMeshAgent> ()) {
						CurrrentCollider.GetComponent<UnityEngine.NavMeshAgent> ().enabled = false;
					}
					if (CurrrentCollider.GetComponent<WanderingAI> ()) {
						CurrrentCollider.GetComponent<WanderingAI> ().enabled = false;
					}
					if (CurrrentCollider.GetComponent<TrafficAI> ()) {
						CurrrentCollider.GetComponent<TrafficAI> ().active = false;
					}
					// A target at range gets attack type 1 and is tracked by the head through
					// turn.
					SingletonForScripts<References>.Instance.RoboAnimator.SetInteger("attack" , 1);

					break;


				}
			}
			if(CurrrentCollider == null)
			{
				// Even with no target at all, attack 3 is requested.
				SingletonForScripts<References>.Instance.RoboAnimator.SetInteger("attack" , 3);
			}
		}

	}

	public void TrailEffectStart()
	{
		TrailEffect.SetActive(true);
	}

	public void TrailEffectEnd()
	{
		TrailEffect.SetActive(false);
		Variables.isAttack = false;
		// Requires the parent object to carry a PlayerController. Clearing isBusy lets it accept
		// new actions.
		transform.parent.GetComponent<PlayerController>().isBusy = false;
	}

	public void PlayWinSound()
	{
		SingeltonBase<SoundManager>.Instance.playPlayerSound(1);
	}

	public void GroundBeatEffectLeftHand()
	{
		// The effect is created at the prefab's default position and then moved to the hand.
		GameObject effect = GameObject.Instantiate(groundBeatEffectSmall);
		effect.transform.position = groundBeatEffectleftHandTransform.position;
	}

	public void GroundBeatEffectRightHand()
	{
		GameObject effect = GameObject.Instantiate(groundBeatEffectSmall);
		effect.transform.position = groundBeatEffectRightHandTransform.position;
	}

	public void GroundBeatEffectBigPunch()
	{
		GameObject effect = GameObject.Instantiate(groundBeatEffectBig);
		// The big punch reuses the left hand's transform.
		effect.transform.position = groundBeatEffectleftHandTransform.position;
	}

	public void LaserAttack()
	{
		// Starts the continuous spin in LateUpdate together with the laser object.
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LASERSOUND);
		isRotate = true;
		laserAttack.SetActive(true);
	}

	public void DisableLaserAttack()
	{
		isRotate = false;
		laserAttack.SetActive(false);
	}

	public void StompEffect()
	{
		GameObject.Instantiate(stompEffect , stompAttackTransform.position , Quaternion.identity);
	}

	public void RoarSound()
	{
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.WINROARKONG);
	}
}
