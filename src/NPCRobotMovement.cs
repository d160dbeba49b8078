/*
 * Controls a NavMesh robot that chases and shoots at the player. PlayerFollow runs once a second
 * from InvokeRepeating and only moves the agent while animationToggle marks the running state.
 * Update faces the player while idle. It switches to Run01 when the player is beyond stopping
 * distance plus one unit and inside the area, and back to Idle01 once the player is within that
 * range. Player_WithInArea and PlayerShoot are set by RobotEye. While PlayerShoot is true,
 * RobotFiring alternates four-second bursts of raycast fire with four-second pauses.
 */
using UnityEngine;

public class NPCRobotMovement : MonoBehaviour {

	//For NavMeshAgent attached to our NPC
	[ReadOnly]
	public NavMeshAgent agent;

	//Whether the player is inside the robot's detection area
	[ReadOnly]
	public bool Player_WithInArea;

	public Transform shootPosition;
	public Transform shootPosition1;
	public Animation animation;
	public GameObject ShootEffect;
	public GameObject ShootEffect2;
	public Animation[] gunsAnimationComponent;

	private Ray ray1;
	private RaycastHit hit;
	private RaycastHit hit1;

	public bool PlayerShoot;
	private bool animationToggle;
	private float fireTimer;
	private Vector3 direction;
	private Quaternion look;
	int randomNumber;

	Vector3 difference;
	Quaternion lookAt;

	AudioSource audioSource;
	private float shootingTimer;
	private bool toggleShooting;

	private float agentSpeed;

	void Awake(){
		//Initializing objects & variables
		agent = transform.GetComponent<NavMeshAgent>();

		agentSpeed = agent.speed;

		//This method lets to invoke function after some regular interval(third parameter)
		//Second parameter will let us to do some function after some delay
		InvokeRepeating("PlayerFollow", 0f, 1f);
	}

	void Start() {
		audioSource = GetComponent<AudioSource>();
		//Calling the Idle animation
		animation.CrossFade("Idle01");

		fireTimer = 10f;
		shootingTimer = 4f;
		toggleShooting = false;
	}

	void Update () {
		if(SingletonForScripts<References>.Instance.isLevelEnded) {
			audioSource.Stop();
			return;
        }

		if(PlayerShoot)
			RobotFiring();
		
		if(!animationToggle)
		{
			transform.LookAt(SingletonForScripts<References>.Instance.player.transform);
			transform.localEulerAngles = new Vector3(0, transform.localEulerAngles.y, 0);
		}

		// The same one-unit margin is used in both checks. Example: with a stopping distance of 2,
		// the robot idles once closer than 3 units, and runs again only when the player is farther
		// than 3 units and inside the area.
		if(Vector3.Distance(transform.position,SingletonForScripts<References>.Instance.player.transform.position) < agent.stoppingDistance + 1f && animationToggle)
		{
			animation.CrossFade("Idle01");
			animationToggle = false;
		}
		else
		{
		 if(Vector3.Distance(transform.position,SingletonForScripts<References>.Instance.player.transform.position) > agent.stoppingDistance + 1f && Player_WithInArea && !animationToggle)
			{
				animation.CrossFade("Run01");
				animationToggle = true;
			}
		}
	}

	/// <summary>
	/// This method should be called inside Awake().
	/// Purpose of this function is to calculate the next destination for NPC robot.
	/// </summary>
	void PlayerFollow()
	{
		if(agent.isActiveAndEnabled && animationToggle)
			agent.SetDestination(SingletonForScripts<References>.Instance.player.transform.position);
	}

	private void RobotFiring()
	{
		if(toggleShooting) {
			return;
		}

		// shootingTimer starts at 4, so after about four seconds of firing frames it goes
		// negative. The guns' animations and muzzle effects then switch off, and the reset is
		// scheduled four seconds later. The raycast below still runs on that frame.
		shootingTimer -= Time.deltaTime;

		if(shootingTimer < 0f)
        {
			foreach(var anim in gunsAnimationComponent) {
				anim.enabled = false;
			}
			toggleShooting = true;
			ShootEffect.SetActive(false);
			ShootEffect2.SetActive(false);
			Invoke("ResetShootingTimerAndToggleShooting", 4f);
		}


		ray1.origin = shootPosition1.position;
		direction = (SingletonForScripts<References>.Instance.player.transform.FindChild("TargetPlayerPoint")).transform.position - shootPosition1.position;
		ray1.direction = direction;

		// A hit counts only when nothing blocks the line from shootPosition1 to the player's
		// TargetPlayerPoint. Even then it lands on about one frame in four, since Random.Range(0,
		// 4) returns 0 to 3, and each hit costs 0.1 health.
		if(Physics.Raycast(ray1,out hit1)){
			Debug.DrawLine (ray1.origin, hit1.point);
			if(hit1.transform.CompareTag("Player")){
				randomNumber = Random.Range(0, 4);
				if(randomNumber == 3){
					Instantiate(Resources.Load("Effects/BulletEffect"),(SingletonForScripts<References>.Instance.player.transform.FindChild("TargetPlayerPoint")).transform.position,hit1.transform.rotation);
					SingletonForScripts<References>.Instance._playerHealthController.ReducePlayerHealth(0.1f);
					if(UserPrefs.isSound)
						SingeltonBase<SoundManager>.Instance.BulletImpactSound();
				}
			}
		}
	}

	void ResetShootingTimerAndToggleShooting() {
		// The firing sound restarts only when sound is on and the player is within 10 units.
		if(UserPrefs.isSound && Vector3.Distance(this.transform.position, SingletonForScripts<References>.Instance.player.position) < 10f)
			audioSource.Play();
		
		shootingTimer = 4f;
		ShootEffect.SetActive(true);
		ShootEffect2.SetActive(true);
		toggleShooting = false;
		foreach(var anim in gunsAnimationComponent) {
			anim.enabled = true;
		}
	}

	private void LookTowardsPlayer() {
		difference = SingletonForScripts<References>.Instance.player.transform.position - transform.position;
		lookAt = Quaternion.LookRotation(difference);
		lookAt.x = lookAt.z = 0;
		transform.rotation = Quaternion.Slerp(transform.rotation, lookAt, Time.deltaTime);
	}
}
