/*
 * Drives an enemy shooter. While isFire is set and the shooter is alive, Update turns it toward
 * the player and switches the animator between idle and shooting. Bullets are spawned only when
 * FireAnimationEvent is called. ShooterDead stops the aiming, and ReleaseGun drops the weapon as a
 * physics object.
 */
using UnityEngine;

public class ShooterController : MonoBehaviour {
	public GameObject bullet;
	public Transform bulletPosition;
	[SerializeField] GameObject Gun;
	[SerializeField] ParticleSystem gunShotEffect ;
	Transform player;
	Transform shooterTransform;
	public Animator shooterAnimator;
	float shootInterval;
	float shootTimeStamp;
	public bool isFire;
	bool isDead;
	bool isRagdoll = false;
	void Awake(){

	}

	// Use this for initialization
	void Start () {
		shooterTransform = transform;
		shooterAnimator = GetComponent<Animator> ();
		shootTimeStamp = 0;
		shootInterval = 0.5f;
		player = GameObject.FindWithTag ("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {
		if (isFire && !isDead) {
			transform.LookAt (player);
			// Keeps only the yaw, so the shooter turns toward the player without tilting.
			transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
			// Shooting requires the level to still be running and the player within 5 units;
			// otherwise the idle animation is shown.
			if (!SingletonForScripts<References>.Instance.isLevelEnded && Vector3.Distance (transform.position, player.position) < 5) {
				shooterAnimator.SetBool ("IsIdle", false);
				shooterAnimator.SetBool ("IsShoot", true);
			} else {
				shooterAnimator.SetBool ("IsIdle", true);
				shooterAnimator.SetBool ("IsShoot", false);
			}
		}
	
	}

	public void FireAnimationEvent(){

				GunShot ();
	}

	void GunShot(){
		GameObject newBullet = (GameObject)Instantiate (bullet, bulletPosition.position, bulletPosition.rotation);
		newBullet.GetComponent<BehaviorDesigner.Runtime.Tactical.Bullet>().setAngle(transform.forward);

		// The bullet spawns in any state, but the sound and muzzle flash play only during
		// GAMEPLAY. Stop before Play restarts the particle effect on every shot.
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.GAMEPLAY) {
			if(UserPrefs.isSound){
				SingeltonBase<SoundManager>.Instance.playOtherSound (2);
			}
			gunShotEffect.Stop ();
			gunShotEffect.Play ();
		}

	}

	public void ShooterDead(){
		isDead = true;
		if(UserPrefs.isSound){
			SingeltonBase<SoundManager>.Instance.playNPCSound (0);
		}
	}

	public void ReleaseGun(){
		   Gun.GetComponent<BoxCollider> ().enabled = true;
		// Ignoring collisions with the player's box collider keeps the released gun from hitting
		// the player as it falls.
		Physics.IgnoreCollision (Gun.GetComponent<BoxCollider> (),player.GetComponent<BoxCollider> ());
		Gun.transform.parent = null;
		// Unparenting and turning off kinematic hands the gun over to physics.
		Gun.GetComponent<Rigidbody> ().isKinematic = false;

		}
}
