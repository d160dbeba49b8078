/*
 * Plays a scripted menu scene in which the character runs forward, the main camera cuts through a
 * series of fixed points, and an attack then knocks nearby props away. Start sets the run
 * animation, and that starts the CameraSetup coroutine. While playerMovement is true, Update
 * pushes the body forward. The coroutine then switches to the attack animation, which clears
 * playerMovement and stops the motion. Attack is reached through SpellAttack1AnimationEvent, an
 * animation event handler.
 */
using UnityEngine ; 
using System . Collections ; 
using System . Collections . Generic ; 

public class MainMenuSequence : MonoBehaviour { 
	[ ReadOnly ]
	public Animator animator ;
	[ ReadOnly ]
	public Rigidbody rigidbody;
	public GameObject SpellAttackEffect;

	//bool
	bool playerMovement = true;
	/// <summary>
	/// CameraSetup uses indices 0 through 5, so this array needs at least six entries.
	/// </summary>
	public Transform [ ] CameraPoints ; 
	public Transform mainCamera ; 
	// variable declaration

	[ ReadOnly ]
    public Collider[] colliders;


	void Start () { 
		animator = GetComponent < Animator > ( ) ; 
		rigidbody = GetComponent<Rigidbody > ( ) ;   


		EnableAnimation ( ) ;  
	} 

	void EnableAnimation ( ) { 
		animator . SetFloat ( "RunSpeed" , 1 ) ; 
        animator . SetBool ( "isRun" , true ) ; 

		StartCoroutine ( CameraSetup ( ) ) ; 
    } 
	// Update is called once per frame
	void Update () {
		if(playerMovement){
			// The step is a fixed 0.2 units per Update call, so the distance covered follows the
			// frame count rather than elapsed time.
			rigidbody.MovePosition(transform.position +  transform.forward * 0.2f);
		}
	}

	void PlayAttackAnimation ( int animationIndex ) {
		playerMovement = false;
		animator . SetBool( "isAttack" , true) ; 
		animator . SetBool ( "isRun" , false ) ; 
		animator . SetFloat ( "AttackFactor" , animationIndex ) ; 
	}

	/// <summary>
	/// Cumulative timing: point 0 at 0 s, point 1 at 3 s, point 2 at 4 s, point 3 at 5.5 s, point 4
	/// at 6.5 s, attack at 6.6 s, and point 5 at 8.6 s.
	/// </summary>
	IEnumerator CameraSetup ( ) { 
		AssignCameraPosition ( 0 ) ; 
		yield return new WaitForSeconds ( 3 ) ; 
		AssignCameraPosition ( 1 ) ; 

		yield return new WaitForSeconds ( 1 ) ; 
		AssignCameraPosition ( 2 ) ; 

		yield return new WaitForSeconds ( 1.5f ) ; 
		AssignCameraPosition ( 3 ) ; 

		yield return new WaitForSeconds ( 1 ) ; 
		AssignCameraPosition ( 4 ) ; 

		yield return new WaitForSeconds ( 0.1f ) ; 
		PlayAttackAnimation ( ) ; 

		yield return new WaitForSeconds ( 2 ) ; 
		AssignCameraPosition ( 5 ) ; 
	} 

	void AssignCameraPosition ( int index ) { 
		mainCamera.transform.position = CameraPoints [ index ] . position ; 
		mainCamera.transform.rotation = CameraPoints [ index ] . rotation ; 
	} 

	/// <summary>
	/// Zeroes RunSpeed, then hands off to the int overload with 7, which sets isAttack and writes 7
	/// into AttackFactor.
	/// </summary>
	void PlayAttackAnimation ( ) { 
		animator . SetBool ( "isRun" , false ) ; 
		animator . SetFloat ( "RunSpeed" , 0 ) ; 

        playerMovement = false;
		PlayAttackAnimation ( 7 ) ; 
	} 

    public void LeaveRightFootPrint ( ) {
    }
 
    public void LeaveLeftFootPrint ( ) {
    } 

    public void JumpStompAnimationEvent1 ( ) { 
    } 

    public void JumpStompAnimationEvent2 ( ) { 
    } 

    public void CameraShakeOnStompAttack ( ) { 
    }

	public void SpellAttack1AnimationEvent ( ) { 
		SpellAttackEffect.SetActive(true);
		Attack ( ) ; 
	} 

    /// <summary>
    /// Searches a sphere of radius 40 centred 5 units ahead. Each matching prop gets a Rigidbody if
    /// it lacks one, drag 1, a click sound and a forward impulse of 35. Retagging it "Untagged"
    /// keeps later calls from hitting it again.
    /// </summary>
    public void Attack() {
        colliders = Physics.OverlapSphere (transform.position + transform.forward * 5.0f, 40);
        int i = 0; 
        while (i < colliders.Length) {
            if (colliders[i].CompareTag("Tree") || colliders[i].CompareTag("TrafficLights") ||  
            colliders[i].CompareTag("Lights") || colliders[i].CompareTag("Bench") ||  colliders[i].CompareTag("MailBox") 
            || colliders[i].CompareTag("Hydrant") || colliders[i].CompareTag("Fences") || colliders[i].CompareTag("Bush")) {
                if (!colliders[i].gameObject.GetComponent<Rigidbody>())
                {
                    colliders[i].gameObject.AddComponent<Rigidbody>();
                }
                colliders[i].GetComponent<Rigidbody>().drag = 1;
				SingeltonBase<SoundManager>.Instance.playOtherSound(8);
                colliders[i].GetComponent<Rigidbody>().AddForce(transform.forward * 35.0f, ForceMode.Impulse);
                colliders[i].tag = "Untagged";
            }
            i++;
        }
    }
}
