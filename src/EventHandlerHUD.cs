/*
 * Drives the gameplay HUD. Button handlers forward taps to the robot or dragon controllers through
 * References.Instance, and this class sets the health bars, the score label and the attack
 * cooldown bars. Awake clears the shared attack and level flags in Variables and switches the game
 * to gameplay state; Start then shows the score and schedules the loading image to hide.
 * Transform, BulletFire and SimpleAttack ignore taps while Variables.isAttack is set, and several
 * handlers end a tutorial step on specific levels. When the score reaches the level's target,
 * setPreyCount freezes enemies, hides the HUD and reports level completion a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using BehaviorDesigner.Runtime;

public class EventHandlerHUD : MonoBehaviour
{
    public Text preyCountLabel;
    bool insidegrab = false;
    [ReadOnly]
    public bool jumpPunchStompAttack;
    public Image playerHealthBar;
    public Image enemyHealthBar;
    /// <summary>
    /// Fraction of a full bar that updateHealthBar adds; Start sets it to 0.3, so each call adds 30
    /// percent.
    /// </summary>
    float healthBarIncreaseFactor;
    public GameObject LoadingImage;
    public GameObject GrabCallOut;
    public GameObject enemy_health_bar;
    

    [Header("Attack Timer References")]
    public Image stomp_attack_timer;
    public Image simple_attack_timer;
    public Image special_attack_timmer;

    public GameObject TailAttack;
    public GameObject FireAttack;
    public GameObject MissleFire;
    public GameObject GunFire;

    public GUITexture BG, Cursor;

    private ReferenceScript spriteReferences;
    /// <summary>
    /// Set by ResetButtonNotinRange to cut a running FillAttackBar short, which clears it again. If
    /// it is set while no cooldown runs, the next cooldown ends at once.
    /// </summary>
    private bool endTimer = false;
    /// <summary>
    /// Once true, setPreyCount returns at once, so the completion sequence runs only once.
    /// </summary>
    private bool levelComplete = false;
    GameObject joystick;
    GameObject[] npc_super_villian;
    GameObject[] enemy;
    void Awake()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.GAMEPLAY);
        insidegrab = false;
        Variables.isAttack = false;
        Variables.isLevelFail = false;
        Variables.isLevelComplete = false;
        // Stays up until DisableLoadingImage runs, which Start schedules 3 seconds later.
        LoadingImage.SetActive(true);
        AudioHandler();
        enemy_health_bar.SetActive(false);
    }

    void Start()
    {
        healthBarIncreaseFactor = .3f;
        setPreyCount();
        ReferrerHandler();
        Invoke("DisableLoadingImage", 3f);
    }

    /// <summary>
    /// Hands over to the player controller's ShowShift. On level 3 with the tutorial unfinished,
    /// this tap also marks the tutorial finished and saves that.
    /// </summary>
    public void Transform()
    {
        if (!Variables.isAttack) 
        {
            if (UserPrefs.currentLevel.Equals(3) && !UserPrefs.isTutorialFinished)
            {
                References.Instance._tutorialManager.ManageTutorials(TutorialManager.TutorialState.NONE);
                UserPrefs.isTutorialFinished = true;
                UserPrefs.Save();
            }            
            References.Instance.RoboAnimator.SetFloat("motion", 0);
            References.Instance._playerController.ShowShift();
        }
    }

    /// <summary>
    /// Fires with the robot if its animator object is active in the hierarchy, otherwise with the
    /// dragon. On level 2 it closes the tutorial prompt whether or not the tutorial is finished.
    /// </summary>
    public void BulletFire()
    {
        if (!Variables.isAttack) 
        {
            if (UserPrefs.currentLevel.Equals(2))
            {
                References.Instance._tutorialManager.ManageTutorials(TutorialManager.TutorialState.NONE);
            }
            if (References.Instance.RoboAnimator.gameObject.activeInHierarchy)
            {
               
                References.Instance.RoboAnimator.SetFloat("motion", 0);
                References.Instance._RoboAttackController.Fire();
            }
            else
            {
                
                References.Instance.DragonAnimator.SetFloat("motion", 0);
                References.Instance._DinoAttackController.AttackFire();                
            }     
            
        }
    }

    public void SimpleAttack()
    {
        if (!Variables.isAttack)
        {
            References.Instance.RoboAnimator.SetFloat("motion", 0);
            // During the level 0 tutorial, this sets the attack animation value to 3 directly
            // instead of letting CheckAttack choose.
            if(UserPrefs.currentLevel.Equals(0) && !UserPrefs.isTutorialFinished)
            {
                References.Instance._tutorialManager.ManageTutorials(TutorialManager.TutorialState.NONE);
                References.Instance.RoboAnimator.SetInteger("attack", 3);
            }
            else
            {
                References.Instance._playerAttackController.CheckAttack();
            }
        }
    }

    /// <summary>
    /// Starts the stomp cooldown: it disables the button, fills the bar, and FillAttackBar
    /// re-enables the button when the bar empties. It runs even while Variables.isAttack is set.
    /// </summary>
    public void StompAttack()
	{
        References.Instance._tutorialManager.StompAttackButton.GetComponent<Button>().enabled = false;
        stomp_attack_timer.fillAmount = 1f;
        StartCoroutine(FillAttackBar(stomp_attack_timer, References.Instance._tutorialManager.StompAttackButton));
        if (UserPrefs.currentLevel.Equals(1) && !UserPrefs.isTutorialFinished)
        {
            References.Instance._tutorialManager.ManageTutorials(TutorialManager.TutorialState.NONE);
        }
        
        // If neither the robot nor the dragon animator object is active, only the cooldown starts.
        if (References.Instance.RoboAnimator.gameObject.activeInHierarchy)
        {
            References.Instance.RoboAnimator.SetInteger("superattack", 1);
        }
        else if (References.Instance.DragonAnimator.gameObject.activeInHierarchy)
        {
            References.Instance.DragonAnimator.SetInteger("superattack", 1);
        }
    }

    public void StartBulletFire() 
    {
        if (References.Instance.RoboAnimator.gameObject.activeInHierarchy)
        {
            References.Instance._RoboAttackController.StartBulletsFire();
        }
    }

    /// <summary>
    /// Ending a fire hold stops the robot's fire, or, when the robot is not active, triggers the
    /// dragon's tail attack.
    /// </summary>
    public void StopBulletFire()
    {
        if (UserPrefs.currentLevel.Equals(0) && !UserPrefs.isTutorialFinished)
        {
            References.Instance._tutorialManager.ManageTutorials(TutorialManager.TutorialState.NONE);
        }
        if (References.Instance.RoboAnimator.gameObject.activeInHierarchy)
        {
            References.Instance._RoboAttackController.StopFire();
        }
        else
        {
            References.Instance._DinoAttackController.tailAttack();
        }
    }

    /// <summary>
    /// Lowers the bar by 0.005 every 0.03 seconds: 200 steps, so about 6 seconds from full, longer
    /// if frames run slow. The button is then re-enabled.
    /// </summary>
    private IEnumerator FillAttackBar(Image image, GameObject button)
    {
        while (image.fillAmount > 0 && !endTimer)
        {
            yield return new WaitForSeconds(0.03f);
            image.fillAmount = image.fillAmount - 0.005f;
        }
        button.GetComponent<Button>().enabled = true;
        // When cut short, the bar is emptied at once and endTimer is reset so the next cooldown
        // runs normally.
        if(endTimer)
        {
            image.fillAmount = 0;
            button.GetComponent<Button>().enabled = true;
            endTimer = false;
        }
    }


    public void ResetButtonNotinRange()
    {
        endTimer = true;
        References.Instance._tutorialManager.EnablePopupNotInRange();
    }

    /// <summary>
    /// Sets Variables.isAttack before the grab, so Transform, BulletFire and SimpleAttack ignore
    /// taps until it is cleared again. On level 2 with the tutorial unfinished, the grab completes
    /// the tutorial, re-enables all buttons and saves.
    /// </summary>
    public void GrabButton()
    {
        Variables.isAttack = true;
        References.Instance._playerAttackController.GrabAttack();
        if (UserPrefs.currentLevel.Equals(2) && !UserPrefs.isTutorialFinished)
        {
            References.Instance._tutorialManager.ManageTutorials(TutorialManager.TutorialState.NONE);
            References.Instance._tutorialManager.EnableAllButtons(true);
            UserPrefs.isTutorialFinished = true;
            UserPrefs.Save();
        }
    }


    void ResetAttack()
    {
        Variables.isAttack = false;
    }

    public void RefillHealth()
    {
        playerHealthBar.fillAmount = 1f;
    }

    /// <summary>
    /// Runs from the Invoke scheduled in Start unless StopEverything cancels it first.
    /// </summary>
    void DisableLoadingImage()
    {
        MenuManager.loadingCalled = false;
        LoadingImage.SetActive(false);
    }

    /// <summary>
    /// Casts before dividing, so 30 of 100 gives 0.3 rather than the integer result 0.
    /// </summary>
    public void setEnemyHealth(int currentHealth,int totalHealth)
    {
        enemyHealthBar.fillAmount = (float)currentHealth / (float)totalHealth;
    }

    public void setEnemyHealth(float currentHealth, float totalHealth)
    {
        enemyHealthBar.fillAmount = currentHealth / totalHealth;
    }

    public void OnPauseClick()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.PAUSEMENU);
    }

    public void updateHealthBar()
    {
        playerHealthBar.fillAmount += healthBarIncreaseFactor;
    }

    /// <summary>
    /// A zero or negative ratio is skipped, so the bar keeps its last positive value: 25 of 100
    /// shows 0.25, but 0 of 100 leaves it unchanged.
    /// </summary>
    public void UpdateHealth(float currentHealth,float maxHealth)
    {
        float newHealth = currentHealth / maxHealth;
        if (newHealth > 0)
        {
            playerHealthBar.fillAmount = newHealth;
        }
    }

    public void StopEverything()
    {
        // Cancels only Invoke calls on this component, such as a pending DisableLoadingImage.
        // Coroutines keep running.
        CancelInvoke();
    }

    /// <summary>
    /// Unlike UpdateHealth, zero and negative ratios are written too.
    /// </summary>
    public void UpdateHealthEnemy(float currentHealth, float maxHealth)
    {
        float newHealth = currentHealth / maxHealth ;
        enemyHealthBar.fillAmount = newHealth;
    }

    /// <summary>
    /// Mutes or unmutes sound effects and music separately, following the saved settings, then
    /// selects the gameplay sound set.
    /// </summary>
    void AudioHandler()
    {
        if (UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteSound();
        }
        else
        {
            SingeltonBase<SoundManager>.Instance.MuteSound();
        }

        if (UserPrefs.isMusic)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        }
        else
        {
            SingeltonBase<SoundManager>.Instance.MuteMusic();
        }

        SingeltonBase<SoundManager>.Instance.setGameLevelSounds(GameManager.SoundState.GAMEPLAYSOUND);
    }

    void ReferrerHandler()
    {
        if (GameObject.FindWithTag("Referrer") != null)
        {
        }
    }

    /// <summary>
    /// Caps Variables.points at the current level's target before showing it: 12 points against a
    /// target of 10 becomes 10, shows 10/10 and then triggers completion.
    /// </summary>
    public void setPreyCount()
    {
        if (levelComplete)
            return;
        if (Variables.points > Constants.LevelTargetPoints[UserPrefs.currentLevel])
        {
            Variables.points = Constants.LevelTargetPoints[UserPrefs.currentLevel];
        }

        preyCountLabel.text = Variables.points + "/" + Constants.LevelTargetPoints[UserPrefs.currentLevel];
        // Completion freezes enemies, hides the HUD canvas and makes it non-interactive, and
        // deactivates the Joystick-tagged object if one is found. InvokeLevelComplete then reports
        // the result a second later.
        if (Variables.points >= Constants.LevelTargetPoints[UserPrefs.currentLevel])
        {
            References.Instance.isLevelEnded = true;
            levelComplete = true;
            DisableEnemy();
            GetComponent<CanvasGroup>().alpha = 0f;
            GetComponent<CanvasGroup>().interactable = false;
            joystick = GameObject.FindWithTag("Joystick");
            if (joystick)
            {
                joystick.SetActive(false);
            }   
            StartCoroutine(InvokeLevelComplete());
        }
    }

    /// <summary>
    /// Waits 1 second, zeroes the robot's motion value, then calls LevelComplete on the first
    /// GameOverManager found.
    /// </summary>
    IEnumerator InvokeLevelComplete()
    {
        yield return new WaitForSeconds(1f);
        References.Instance.RoboAnimator.SetFloat("motion", 0f);
        FindObjectOfType<GameOverManager>().LevelComplete();
    }

    /// <summary>
    /// SuperVillian-tagged objects lose their Animator and any NPCSuperVillian script. Enemy-tagged
    /// objects lose any BehaviorTree, and those whose name contains RockMan-SuperVillian also get
    /// isAttack cleared.
    /// </summary>
    public void DisableEnemy()
    {
        npc_super_villian = GameObject.FindGameObjectsWithTag("SuperVillian");

        foreach (GameObject svillian in npc_super_villian)
        {
            svillian.GetComponent<Animator>().enabled = false;
            if (svillian.GetComponent<NPCSuperVillian>())
            {
                svillian.GetComponent<NPCSuperVillian>().enabled = false;
            }
        }

        enemy = GameObject.FindGameObjectsWithTag("Enemy");
        foreach (GameObject ene in enemy)
        {
            if (ene.GetComponent<Animator>() && ene.name.Contains("RockMan-SuperVillian"))
            {
                ene.GetComponent<Animator>().SetBool("isAttack", false);
            }
            if (ene.GetComponent<BehaviorTree>())
            {
                ene.GetComponent<BehaviorTree>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Toggles only the two GUITextures; setPreyCount handles the Joystick-tagged object
    /// separately.
    /// </summary>
    public void ShowHideJoystick(bool value)
    {
        Cursor.enabled = value;
        BG.enabled = value;
    }

    /// <summary>
    /// Swaps to the dragon's tail and fire buttons; until the tutorial is finished it leaves the
    /// buttons as they are.
    /// </summary>
    public void ShowDinoControls()
    {
        if (UserPrefs.isTutorialFinished)
        {
            TailAttack.SetActive(true);
            FireAttack.SetActive(true);
            MissleFire.SetActive(false);
            GunFire.SetActive(false);
        }

    }

    public void ShowRoboControls()
    {
        if (UserPrefs.isTutorialFinished)
        {
            TailAttack.SetActive(false);
            FireAttack.SetActive(false);
            MissleFire.SetActive(true);
            GunFire.SetActive(true);
        }
    }
    /// <summary>
    /// Hides all four attack buttons, whatever the tutorial state.
    /// </summary>
    public void Alloff()
    {
        TailAttack.SetActive(false);
        FireAttack.SetActive(false);
        MissleFire.SetActive(false);
        GunFire.SetActive(false);
    }
}
