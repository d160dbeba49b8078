/*
 * Controls the player, who switches between a robot and a dinosaur form. Start, which a main-menu
 * instance skips, caches the rigidbody, joystick and health bar, resets the flags and shows the
 * form saved in UserPrefs. Update navigates only while the player is not hit, not busy, not
 * attacking and the level is still running. setHealth and regenerateHealth change the health bar's
 * fill directly: every fifth hit stuns the player for a second, and a hit at a fill of 0.2 or less
 * ends the level. ShowShift hides both forms and plays the shift animation, then ShowRobo or
 * ShowDino finishes it and stores the choice.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Player controller for swiping movement of player
/// </summary>
public class PlayerController : Player
{
    [SerializeField]
    private ParticleSystem RightFootPrint;
    [SerializeField]
    private ParticleSystem LeftFootPrint;
    private float leftPrintRotationOffset;
    private float rightPrintRotationOffset;
    /// <summary>
    /// When true, Update skips navigation; CarHit and ShowShift set it, and ShowRobo, ShowDino and
    /// RunImmediatelyAfterHit clear it.
    /// </summary>
    public bool isBusy = false;
    private bool isjumpLanding=false;
    private bool isAttack = false;
    public bool isJump = false;
    /// <summary>
    /// While true, Update returns before anything else; set on the fifth hit and cleared one second
    /// later by ResetHitState.
    /// </summary>
    private bool isHit = false;
    /// <summary>
    /// Counts hits taken above the death threshold and returns to 0 after every fifth one.
    /// </summary>
    public int noOfHits = 0;

    private GameObject Joystick;
    private GameObject collided;
    private ParticleSystem jumpLandingCrack;
    private GameObject healthBar;
    public bool IsMainMenu;

   
    public GameObject Robo;
    public GameObject shift;
    public GameObject Dino;
    private void Start()
    {

        // A main-menu instance skips all setup, and Update also returns early, so only the Show
        // methods are used there.
        if (IsMainMenu)
        {
            return;
        }           
        playerRigidbody = GetComponent<Rigidbody>();

        Joystick = GameObject.FindWithTag("Joystick");
        isJump = false;
        noOfHits = 0;
        isHit = false;
        healthBar = GameObject.Find("bar_PlayerHealthFill");            
        isBusy = false;
        isjumpLanding = false;
        isAttack = false;
        InitializeComponents();
        // Restores the saved form, which also persists it again and switches the HUD controls.
        if (UserPrefs.isRobo)
        {
            ShowRobo();
        }
        else if(!UserPrefs.isRobo)
        {
            ShowDino();
        }

    }    

    void ResetUpdate()
    {
        GameObject.FindWithTag("Hud").GetComponent<CanvasGroup>().alpha = 1;
        // Invoke looks the method up by name, so renaming DisableJumpCamera stops this without a
        // compile error.
        Invoke("DisableJumpCamera", 2f);       
        // Taken from References, which holds it even while it is inactive, because a joystick that
        // was inactive during Start was not found then.
        if (!Joystick)
        {
            Joystick = SingletonForScripts<References>.Instance.Joystick.gameObject;
        }
        Joystick.SetActive(true);
        InitializeJoystick();
    }

    void DisableJumpCamera()
    {
        // Re-enabled two seconds after landing; the 5.5 distance is applied only when
        // isjumpLanding is true.
        SingletonForScripts<References>.Instance.smooth_follow.enabled = true;
        if (isjumpLanding)
        {
            SingletonForScripts<References>.Instance.smooth_follow.distance = 5.5f;
        }
    }
  
    void Update()
    {
        if (IsMainMenu)
        {
            return;
        }        
        if (isHit)
        {
            return;
        }        
        if (!isBusy && !Variables.isAttack && !Variables.isLevelComplete && !Variables.isLevelFail)
        {
            NavigatePlayer();
        }
        else if (Variables.isLevelComplete || Variables.isLevelFail)
        {
            SingletonForScripts<References>.Instance.RoboAnimator.SetBool("isRun", false);
            SingletonForScripts<References>.Instance.RoboAnimator.SetFloat("RunSpeed", 0);
        }
    }
    public void RunningEffect()
    {
    }
    public void ResetGrab()
    {
        Variables.isAttack = false;
    }
    public void playAttackSound()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PLAYERATTACKSOUND);
    }
    public void CarHit()
    {        
        isBusy = true;      
        // Busy for 0.3 s, after which the method named ResetIdle is invoked by name.
        Invoke("ResetIdle", 0.3f);
    }
    void ResetAllStates()
    {
        SingletonForScripts<References>.Instance.RoboAnimator.SetBool("getHit", false);
        SingletonForScripts<References>.Instance.RoboAnimator.SetBool("isWalkBack", false);
        SingletonForScripts<References>.Instance.RoboAnimator.SetBool("isRun", false);
        SingletonForScripts<References>.Instance.RoboAnimator.SetBool("isDie", false);
        SingletonForScripts<References>.Instance.RoboAnimator.SetBool("isAttack", false);
        SingletonForScripts<References>.Instance.RoboAnimator.SetBool("isIdle", false);
        SingletonForScripts<References>.Instance.RoboAnimator.ResetTrigger("isJumpAndLand");
        SingletonForScripts<References>.Instance.RoboAnimator.ResetTrigger("onGround");
    }
    void ResetHit()
    {   
        SingletonForScripts<References>.Instance.RoboAnimator.ResetTrigger("hit");
    }
    public void setHealth(float damage)
    {
        if (!healthBar || Variables.isLevelComplete)
        {
            return;
        }
        // A fill of 0.5 with damage 0.1 drops to 0.4; from 0.25 it drops to 0.15, and the next
        // call then takes the death branch, so death comes on the hit after the fill passes 0.2.
        if (healthBar.GetComponent<Image>().fillAmount > 0.2f)
        {
            healthBar.GetComponent<Image>().fillAmount = healthBar.GetComponent<Image>().fillAmount - damage;
            noOfHits++;

            // On every fifth hit the animator bools and triggers are cleared first, so the hit
            // reaction does not mix with the run or attack states.
            if (noOfHits == 5)
            {
                ResetAllStates();
                // The hit animation plays only when not attacking and the motion parameter is
                // exactly 0.
                if (!Variables.isAttack && SingletonForScripts<References>.Instance.RoboAnimator.GetFloat("motion") == 0)
                {
                    SingletonForScripts<References>.Instance.RoboAnimator.SetTrigger("hit");
                }
                isHit = true;
                Invoke("ResetHitState", 1);
                noOfHits = 0;
            }
        }
        else
        {            
            healthBar.GetComponent<Image>().fillAmount = 0f;
            SingletonForScripts<References>.Instance.RoboAnimator.SetTrigger("death");
            // The level-fail handling is done by the GameOverManager on the main camera.
            Camera.main.GetComponent<GameOverManager>().LevelFail();
            return;
        } 
    }

    void ResetHitState()
    {
        ResetHit();
        isHit = false;
    }
    public void playHitAnimation()
    {
        HitAnimation();
    }

    public void regenerateHealth(float regenHealth)
    {
        if (!healthBar)
        {
            return;
        }
        // Adds regenHealth whenever the fill is below full, for example 0.6 + 0.05 = 0.65.
        if (healthBar.GetComponent<Image>().fillAmount < 1f)
        {
            healthBar.GetComponent<Image>().fillAmount = healthBar.GetComponent<Image>().fillAmount + regenHealth;
        }
    }

    private void PlayAttackSound()
    {
        if (UserPrefs.isSound)
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PLAYERATTACKSOUND);
        }
    }
    private void PlayEatSound()
    {
        if (UserPrefs.isSound)
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PLAYEREATSOUND);
        }
    }

    //Each foot prints when walking
    public void LeaveRightFootPrint()
    {
        if (UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.playPlayerSound(0); //foot sound
        }
        // startRotation takes radians, so a yaw of 90° becomes about 1.571; Stop then Play
        // restarts the print for each step.
        RightFootPrint.startRotation = playerTransform.eulerAngles.y * Mathf.Deg2Rad;
        RightFootPrint.Stop();
        RightFootPrint.Play();
    }
    public void LeaveLeftFootPrint()
    {
        if (UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.playPlayerSound(0); //foot sound
        }
        LeftFootPrint.startRotation = playerTransform.eulerAngles.y * Mathf.Deg2Rad;
        LeftFootPrint.Stop();
        LeftFootPrint.Play();
    }
    public void LeaveHandPrint()
    {
    }
    
    public void RoarSound()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LAUGH_SOUND);
    }
    void OnCollisionEnter(Collision other)
    {
        // Touching Road, Ground or SideWalk ends a jump: it restores the HUD and joystick, fires
        // onGround, sets idle, re-enables the CharacterController and plays landing sound 8.
        if (other.gameObject.tag == "Road" || other.gameObject.tag == "Ground" || other.gameObject.tag == "SideWalk")
        {
            ResetUpdate();            
            isJump = false;
            SingletonForScripts<References>.Instance.RoboAnimator.SetTrigger("onGround");
            SingletonForScripts<References>.Instance.RoboAnimator.SetBool("isIdle", true);
            controller.enabled = true;
            SingeltonBase<SoundManager>.Instance.playOtherSound(8);
        }
        else if (!other.gameObject.isStatic)
        {
            // For any other non-static object, collisions between it and the player's BoxCollider
            // are ignored from then on.
            Physics.IgnoreCollision(gameObject.GetComponent<BoxCollider>(), other.collider);
        }
    }

    public void RunImmediatelyAfterHit()
    {
        // A dead zone of 0.1 on y: 0.05 keeps the player busy, while 0.3 or −0.3 frees them at
        // once.
        if (y > 0.1f || y < -0.1f)
        {
            isBusy = false;
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Tutorial"))
        {
            // The tutorial runs only in level 0, and hiding the trigger keeps it from firing
            // twice.
            if (UserPrefs.currentLevel.Equals(0)) 
            {
                other.gameObject.SetActive(false);
                SingletonForScripts<References>.Instance._tutorialManager.ManageTutorials(TutorialManager.TutorialState.SIMPLE_ATTACK_TUTORIAL);
            }
        }
       
    }
    void OnTriggerExit(Collider other)
    {
        
    }
   
    public void MonsterRoarSound()
    {
    }
    public void ShowRobo()
    {
        // Clears the attack and busy flags that ShowShift set, so navigation resumes once the
        // robot is shown.
        Variables.isAttack = false;
        isBusy = false;
        Robo.SetActive(true);
        Dino.SetActive(false);
        shift.SetActive(false);
        if (!IsMainMenu)
        {
            // The choice is saved and the HUD switched only outside the main menu, where there is
            // no EventHandlerHUD to find.
            UserPrefs.isRobo = true;
            UserPrefs.Save();
            FindObjectOfType<EventHandlerHUD>().ShowRoboControls();
        }
    }
    public void ShowShift()
    {
        SingeltonBase<SoundManager>.Instance.playOtherSound(7);
        Variables.isAttack = true;
        isBusy = true;
        shift.SetActive(true);
        // The trigger is chosen from the form still active, so this has to run before both forms
        // are hidden below.
        if (Robo.activeInHierarchy)
        {
            shift.GetComponent<Animator>().SetTrigger("dino");
        }
        else if (Dino.activeInHierarchy)
        {
            shift.GetComponent<Animator>().SetTrigger("robo");
        }
        Robo.SetActive(false);
        Dino.SetActive(false);
    }
    public void ShowDino()
    {
        Variables.isAttack = false;
        isBusy = false;
        Robo.SetActive(false);
        Dino.SetActive(true);
        shift.SetActive(false);
        if (!IsMainMenu)
        {
            UserPrefs.isRobo = false;
            UserPrefs.Save();
            FindObjectOfType<EventHandlerHUD>().ShowDinoControls();
        }
    }

}
