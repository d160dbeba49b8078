/*
 * Moves the active player character from joystick input. NavigatePlayer reads the joystick until
 * the level's target points are reached and applies the tutorial restrictions. It then maps the
 * forward axis y to a speed band, an animator motion value and a background volume on whichever of
 * the robot or dragon animators is active. Finally it moves the CharacterController forward with
 * gravity and turns the transform by the sideways axis x. InitializeComponents must run before
 * NavigatePlayer, because it caches the controller and builds the animation and health helpers.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;

public class Player : MonoBehaviour
{

    #region Variables
    /// <summary>
    /// Last joystick axes, shown read-only in the inspector: x turns the player and y drives it
    /// forward or back.
    /// </summary>
    [ReadOnly]
    public float x;
    [ReadOnly]
    public float y;

   

    protected CharacterController controller;

    protected GameObject playerObject;
    protected Transform playerTransform;
    protected Rigidbody playerRigidbody;
    protected PlayerAnimation playerAnimation;
    protected PlayerHealth playerHealth;
    float turnSpeed = 65f;

    //player Parameters
    Vector3 moveDirection;
    /// <summary>
    /// Applied each frame as a downward speed of Gravity times deltaTime, rebuilt rather than
    /// accumulated. At 60 frames per second that is about 3.3 units per second.
    /// </summary>
    float Gravity = 200f;
    float moveSpeed = 4;

    Vector3 restrictedRotationY;

    Vector3 eulerAngles;
    bool isRotationStart;

    #endregion
    public void InitializeJoystick()
    {
        x = y = 0;
        
    }

    public void InitializeComponents()
    {
        playerObject = gameObject;
        playerTransform = transform;
        playerRigidbody = GetComponent<Rigidbody>();
        playerAnimation = new PlayerAnimation(GetComponent<Animator>());
        // Health starts at 20.
        playerHealth = new PlayerHealth(20);
        controller = GetComponent<CharacterController>();
    }

    public void IntializeParamters(float speed)
    {
        turnSpeed = 65f;
        // The starting speed holds until y first leaves the range from -0.2 to 0.2. After that,
        // NavigatePlayer sets moveSpeed from the speed bands.
        moveSpeed = speed;
    }




    int randomIdle;
    public void NavigatePlayer()
    {
        // LevelTargetPoints is indexed by the current level, which must be a valid index. Once the
        // target is reached, the run sound stops and both axes are zeroed so the player stands
        // still.
        if (Variables.points >= Constants.LevelTargetPoints[UserPrefs.currentLevel])
        {
            SingeltonBase<SoundManager>.Instance.stopRunSound();
        }

        if (Variables.points < Constants.LevelTargetPoints[UserPrefs.currentLevel])
        {
            x = SingletonForScripts<References>.Instance.Joystick.position.x;
            y = SingletonForScripts<References>.Instance.Joystick.position.y;
        }
        if (Variables.points >= Constants.LevelTargetPoints[UserPrefs.currentLevel])
        {
            x = y = 0;
        }

        if (!UserPrefs.isTutorialFinished)
        {
            // In the joystick tutorial turning is blocked. Any nonzero y ends the tutorial and
            // starts the first object tagged TrafficCar, which must exist.
            if (SingletonForScripts<References>.Instance._tutorialManager.currentTutorialState.Equals(TutorialManager.TutorialState.JOYSTICK_TUTORIAL))
            {
                x = 0;
                if (y != 0)
                {
                    SingletonForScripts<References>.Instance._tutorialManager.ManageTutorials(TutorialManager.TutorialState.NONE);
                    GameObject.FindWithTag("TrafficCar").GetComponent<TrafficAI>().enabled = true;
                    GameObject.FindWithTag("TrafficCar").GetComponent<TrafficAI>().active = true;
                }
            }
            if (SingletonForScripts<References>.Instance._tutorialManager.currentTutorialState.Equals(TutorialManager.TutorialState.SIMPLE_ATTACK_TUTORIAL))
            {
                // The simple attack tutorial freezes the player entirely.
                x = y = 0;
            }
        }


        if (y != 0)
        {
            // Any forward or backward input ends the camera's fight sequence.
            SingletonForScripts<References>.Instance.smooth_follow.isFightSequence = false;
        }

        // The speed bands are: above 0.2 and below 0.4 gives 4, from 0.4 to below 0.8 gives 5, and
        // 0.8 or more gives 6. Below -0.2 gives 3 backwards. Nonzero values from -0.2 to 0.2
        // change neither speed nor animation.
        if (y > 0.2f)
        {
            if (y > 0.1f && y < 0.4f)
            {
                SingeltonBase<SoundManager>.Instance.stopRunSound();
                SingeltonBase<SoundManager>.Instance.BackgroundSoundSource.volume = 0.71f;
                // Only one character animator is driven: the robot's if it is active in the
                // hierarchy, otherwise the dragon's.
                if (SingletonForScripts<References>.Instance.RoboAnimator.gameObject.activeInHierarchy) {
                    SingletonForScripts<References>.Instance.RoboAnimator.SetFloat("motion", 1f);
                }
                else if (SingletonForScripts<References>.Instance.DragonAnimator.gameObject.activeInHierarchy) {
                    SingletonForScripts<References>.Instance.DragonAnimator.SetFloat("motion", 1f);
                }
                moveSpeed = 4;
            }
            else if (y >= 0.4f && y < 0.8f)
            {
                // Volume drops to 0.45 only when the robot animator's base layer is in
                // MovementBlendTree.
                if (SingletonForScripts<References>.Instance.RoboAnimator.GetCurrentAnimatorStateInfo(0).IsName("MovementBlendTree"))
                {
                    SingeltonBase<SoundManager>.Instance.BackgroundSoundSource.volume = 0.45f;
                } 
                if (SingletonForScripts<References>.Instance.RoboAnimator.gameObject.activeInHierarchy) {
                    SingletonForScripts<References>.Instance.RoboAnimator.SetFloat("motion", 1f);
                }
                else if (SingletonForScripts<References>.Instance.DragonAnimator.gameObject.activeInHierarchy) {
                    SingletonForScripts<References>.Instance.DragonAnimator.SetFloat("motion", 1f);
                }
                moveSpeed = 5;
            }

            else 
            {
                 if (SingletonForScripts<References>.Instance.RoboAnimator.GetCurrentAnimatorStateInfo(0).IsName("MovementBlendTree"))
                {
                    SingeltonBase<SoundManager>.Instance.BackgroundSoundSource.volume = 0.45f;
                 }
                if (SingletonForScripts<References>.Instance.RoboAnimator.gameObject.activeInHierarchy) {
                    SingletonForScripts<References>.Instance.RoboAnimator.SetFloat("motion", 1f);
                }
                else if (SingletonForScripts<References>.Instance.DragonAnimator.gameObject.activeInHierarchy) {
                    SingletonForScripts<References>.Instance.DragonAnimator.SetFloat("motion", 1f);
                }
                moveSpeed = 6;
            }
        }

        else if (y < -0.2f)
        {
            moveSpeed = 3;
            if (SingletonForScripts<References>.Instance.RoboAnimator.gameObject.activeInHierarchy) {
                SingletonForScripts<References>.Instance.RoboAnimator.SetFloat("motion", -0.8f);
            }
            else if (SingletonForScripts<References>.Instance.DragonAnimator.gameObject.activeInHierarchy) {
                SingletonForScripts<References>.Instance.DragonAnimator.SetFloat("motion", -0.8f);
            }
            SingeltonBase<SoundManager>.Instance.BackgroundSoundSource.volume = 0.45f;
        }

        else if (y == 0)
        {
            if (SingletonForScripts<References>.Instance.RoboAnimator.gameObject.activeInHierarchy) {
                SingletonForScripts<References>.Instance.RoboAnimator.SetFloat("motion", 0);
            }
            else if (SingletonForScripts<References>.Instance.DragonAnimator.gameObject.activeInHierarchy) {
                SingletonForScripts<References>.Instance.DragonAnimator.SetFloat("motion", 0);
            }
            SingeltonBase<SoundManager>.Instance.stopRunSound();
        }

        //calculating moving direction and gravity
        moveDirection = new Vector3(0, 0, y);
        // Local forward times y is turned into world space and scaled by the band speed. For
        // example, y of 0.5 falls in the 0.4 band, giving 0.5 times 5, or 2.5 units per second
        // forward.
        moveDirection = transform.TransformDirection(moveDirection);
        moveDirection *= moveSpeed;
        moveDirection.y -= Gravity * Time.deltaTime;
        // Move is skipped while the controller is disabled, so the character stays in place.
        if (controller.enabled)
        {
            controller.Move(moveDirection * Time.deltaTime);
        }
        moveDirection.y -= Gravity * Time.deltaTime;

        //rotating player
        if (x > 0.01f || x < -0.01f)
        {
             // Turns x times 65 degrees per second about the vertical axis, so full right stick
             // gives 65 degrees per second. Inputs within 0.01 of zero are ignored.
             transform.Rotate(0, x * turnSpeed * Time.deltaTime, 0);
        }

    }

    public void GetHit(int damage, int hitTrigger)
    {
        // This only switches root motion on.
        GetComponent<Animator>().applyRootMotion = true;
    }

    public void HitAnimation()
    {
        playerAnimation.GetHitAnimation();
    }


    void restartGamePlay()
    {
        Application.LoadLevel("Gameplay");
    }




    protected void startRotaion()
    {
        
        isRotationStart = true;

    }

    private void SetRandomIdle()
    {
        // Integer Random.Range excludes the upper bound, so randomIdle is 0, 1 or 2, and the
        // matching Idle value is set on the active animator.
        randomIdle = UnityEngine.Random.Range(0, 3);
        if (randomIdle == 0)
        {
            if (SingletonForScripts<References>.Instance.RoboAnimator.gameObject.activeInHierarchy) {
                SingletonForScripts<References>.Instance.RoboAnimator.SetInteger("Idle", 0);
            }
            else if (SingletonForScripts<References>.Instance.DragonAnimator.gameObject.activeInHierarchy) {
                SingletonForScripts<References>.Instance.DragonAnimator.SetInteger("Idle", 0);
            }

        }

        if (randomIdle == 1)
        {
            if (SingletonForScripts<References>.Instance.RoboAnimator.gameObject.activeInHierarchy) {
                SingletonForScripts<References>.Instance.RoboAnimator.SetInteger("Idle", 1);
            }
            else if (SingletonForScripts<References>.Instance.DragonAnimator.gameObject.activeInHierarchy) {
                SingletonForScripts<References>.Instance.DragonAnimator.SetInteger("Idle", 1);
            }

        }
        if (randomIdle == 2)
        {
            if (SingletonForScripts<References>.Instance.RoboAnimator.gameObject.activeInHierarchy) {
                SingletonForScripts<References>.Instance.RoboAnimator.SetInteger("Idle", 2);
            }
            else if (SingletonForScripts<References>.Instance.DragonAnimator.gameObject.activeInHierarchy) {
                SingletonForScripts<References>.Instance.DragonAnimator.SetInteger("Idle", 2);
            }

        }

    }



   


}
