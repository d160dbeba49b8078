/*
 * Handles the dragon's attacks and their effects. AttackFire picks the first nearby object
 * carrying one of four hostile tags as the current target, switches off its movement and AI
 * components and starts the attack animation. LateUpdate then turns the parent once to face that
 * target, and KillEnemy applies damage according to the target's tag and clears it for the next
 * attack. Other methods spawn flame, stomp and tail effects, restart footprint particles, shake
 * the camera and move the empty body between parents.
 */
using UnityEngine;

public class DinoAttackController : MonoBehaviour {
	public GameObject stompEffect;
	public GameObject stompEffect2;
	public GameObject tailtrail;


    [SerializeField]
    private ParticleSystem RightFootPrint, LeftFootPrint;


    public Transform stompAttackTransform;
	public Transform stompAttackTransform2;
	public Transform EmptyBody;
	public Transform BodyParent;
	public Transform RootParent;
	public GameObject FirePosition1;
	/// <summary>
	/// These two fields are not written anywhere in this class, so RemoveEmptyBodyParent resets the
	/// body to the local origin with zero rotation.
	/// </summary>
	private Vector3 emptybodylastPosition;
	private Vector3 emptybodylastRotation;

	/// <summary>
	/// Holds the current attack target from AttackFire until KillEnemy clears it. While it is set,
	/// AttackFire reuses it without searching again.
	/// </summary>
	private Collider  CurrrentCollider;

	private Collider[] allColliders;

	public GameObject attackPoint;

	/// <summary>
	/// One-shot flag that tells LateUpdate to face the target on its next run.
	/// </summary>
	private bool turn;



	public void AttackFire() {

		if (CurrrentCollider == null) {
			allColliders=null;
			// The sphere has radius 20 and is centred 2 units ahead of the parent, so targets up
			// to 22 units in front and 18 units behind can be picked.
			allColliders = Physics.OverlapSphere (transform.parent.position + transform.parent.forward * 2, 20f);
			foreach (Collider current in allColliders) {
				// Only the first match in the overlap result is taken, in whatever order the
				// physics query returns.
				if (current.CompareTag ("Enemy") || current.CompareTag ("Robot") || current.CompareTag ("TrafficCar") || current.CompareTag("SuperVillian")) {
					CurrrentCollider = current;
					turn = true;
					// Disabling these keeps the target from moving or steering while the dragon
					// turns and hits it. TrafficAI is halted through its active flag rather than
					// by disabling the component.
					if (CurrrentCollider.GetComponent<NPCSuperVillian>()) {
						CurrrentCollider.GetComponent<NPCSuperVillian> ().enabled = false;
					}
					if (CurrrentCollider.GetComponent<BehaviorDesigner.Runtime.BehaviorTree> ()) {
						CurrrentCollider.GetComponent<BehaviorDesigner.Runtime.BehaviorTree> ().enabled = false;
					}
					if (CurrrentCollider.GetComponent<NPCRobotMovement> ()) {
						CurrrentCollider.GetComponent<NPCRobotMovement> ().enabled = false;
					}
					if (CurrrentCollider.GetComponent<NavMeshAgent> ()) {
						CurrrentCollider.GetComponent<NavMeshAgent> ().enabled = false;
					}
					if (CurrrentCollider.GetComponent<WanderingAI> ()) {
						CurrrentCollider.GetComponent<WanderingAI> ().enabled = false;
					}
					if (CurrrentCollider.GetComponent<TrafficAI> ()) {
						CurrrentCollider.GetComponent<TrafficAI> ().active = false;
					}

					SingletonForScripts<References>.Instance.DragonAnimator.SetInteger ("attack", 1);
					return;
				} 
			}
		}
		// This line is reached when nothing matched or a target is already held, so the attack
		// animation plays even without a target.
		SingletonForScripts<References>.Instance.DragonAnimator.SetInteger ("attack", 1);
		return;
    }

    public void tailAttack() {

        SingletonForScripts<References>.Instance.DragonAnimator.SetInteger("attack", 3);
    }



    public void Fire() {
		SingeltonBase<SoundManager>.Instance.playPlayerSound (1);
		GameObject flame = (GameObject)Instantiate (Resources.Load ("Effects/Flame"),FirePosition1.transform.position, FirePosition1.transform.rotation);
		// Parenting keeps the flame attached to the firing point as it moves.
		flame.transform.SetParent (FirePosition1.transform);
		Instantiate (Resources.Load ("Effects/BulletEffect"), FirePosition1.transform.position, FirePosition1.transform.rotation);
		Instantiate (Resources.Load ("Effects/MouthBlast"), FirePosition1.transform.position, FirePosition1.transform.rotation);
		// The second blast comes 0.5 seconds later through Invoke by name, so SecondFireBall must
		// keep its name.
		Invoke("SecondFireBall", 0.5f);

	}



	private void SecondFireBall()
	{
		Instantiate (Resources.Load ("Effects/MouthBlast"), FirePosition1.transform.position, FirePosition1.transform.rotation);

    }



    public void LeaveRightFootPrint() {

        if (UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.playPlayerSound(0);
        }

        // Stopping before Play restarts the system, so each step emits a fresh footprint even if
        // the previous one is still playing.
        RightFootPrint.Stop ();
		RightFootPrint.Play ();
	}


    public void LeaveLeftFootPrint()  {

        if (UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.playPlayerSound(0);
        }

        LeftFootPrint.Stop ();
		LeftFootPrint.Play ();
	}




    public void StompEffect()
    {
        Instantiate(stompEffect, stompAttackTransform.position, Quaternion.identity);
    }



    public void TailEffect() {
        Instantiate(stompEffect2, stompAttackTransform2.position, Quaternion.identity);
        tailtrail.SetActive(true);
        // HideTailTrail is called by name after 2 seconds to switch the trail off again.
        Invoke("HideTailTrail", 2f);
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.WINROARKONG);
    }

    private void HideTailTrail() {
        tailtrail.SetActive(false);
    }
    public void SimpleStomp() {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELUPSOUND);
        AttackTarget();
        CameraShakeOnStompAttack();
     }



    private void AttackTarget()
    {
        SingletonForScripts<References>.Instance._npcDetectionManager.AttackTarget(Constants.AttackType.STOMP);
    }

    public void CameraShakeOnStompAttack() {
		// This needs a main camera that carries ObjectShake. The duration is set before the
		// component is enabled, which gives a 0.1 second shake.
		Camera.main.GetComponent<ObjectShake> ().shakeDuration = 0.1f;
		Camera.main.GetComponent<ObjectShake> ().enabled = true;
	}



	public void SetEmptyBodyParent()
	{
		EmptyBody.SetParent (BodyParent);
	}


	public void RemoveEmptyBodyParent(){
		EmptyBody.SetParent (RootParent);
		EmptyBody.transform.localPosition = emptybodylastPosition;
		EmptyBody.transform.localEulerAngles = emptybodylastRotation;

	}



	void LateUpdate()
	{

		if (turn && CurrrentCollider != null) {
			if (CurrrentCollider.CompareTag ("Enemy") || CurrrentCollider.CompareTag ("Robot") || CurrrentCollider.CompareTag ("TrafficCar") || CurrrentCollider.CompareTag("SuperVillian")) {
                Vector3 difference = CurrrentCollider.gameObject.transform.position - transform.parent.position;
                Quaternion rotationNeeded = Quaternion.LookRotation(difference);

                // LookAt sets the final facing, and the next line keeps only the yaw so the body
                // stays level.
                transform.parent.localEulerAngles = new Vector3(-rotationNeeded.eulerAngles.z, rotationNeeded.eulerAngles.y, rotationNeeded.eulerAngles.x);
                transform.parent.transform.LookAt(CurrrentCollider.gameObject.transform);
                transform.parent.localEulerAngles = new Vector3(0, transform.parent.localEulerAngles.y, 0);

                // Clearing the flag makes the turn happen once per target pick rather than every
                // frame.
                turn = false;
			}
		}
	}


	public void KillEnemy()
    {
        if (CurrrentCollider == null)
        {
           // With no target, the attack flag is dropped and no damage is dealt.
           Variables.isAttack = false;
        }
        else if (CurrrentCollider.gameObject.CompareTag("SuperVillian"))
        {
            // A super villain loses 50 health and plays its hit reaction. Integer Random.Range
            // excludes the upper bound, so randomNum indexes hit_effects, and the spawned effect
            // is removed after 0.3 seconds.
            CurrrentCollider.gameObject.GetComponent<NPCSuperVillian>().ReduceHeath(50f);
            CurrrentCollider.gameObject.GetComponent<Animator>().SetBool("GotHit", true);

            int randomNum = Random.Range(0, SingletonForScripts<References>.Instance._playerAttackController.hit_effects.Length);
            Destroy(Instantiate(SingletonForScripts<References>.Instance._playerAttackController.hit_effects[randomNum],SingletonForScripts<References>.Instance._playerAttackController.player_hit_Effect_position.position, Quaternion.identity), 0.3f);


        }
        else if (CurrrentCollider.gameObject.CompareTag("Robot"))
        {
            // A robot loses 50 health through its EnemyHealthController.
            CurrrentCollider.gameObject.GetComponent<EnemyHealthController>().ReduceHealthEnemy(50);
        }
        else if (CurrrentCollider.CompareTag("TrafficCar"))
        {
            // Traffic cars and plain enemies are passed to the detection manager as a stomp
            // attack, and Effect7 is spawned at the player's position.
            AttackTarget();
            Instantiate(Resources.Load("Effects/Effect7"), SingletonForScripts<References>.Instance.player.transform.position, Quaternion.identity);
        }
        else if (CurrrentCollider.CompareTag("Enemy"))
        {
            AttackTarget();
            Instantiate(Resources.Load("Effects/Effect7"), SingletonForScripts<References>.Instance.player.transform.position, Quaternion.identity);
        }
        else
        {
           Variables.isAttack = false;
        }
        // The next fire attack picks its target anew.
        CurrrentCollider = null;
    }
}
