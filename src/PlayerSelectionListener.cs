/*
 * Drives the player-selection screen. The same component sits on several buttons and branches on
 * its own GameObject's name. Start binds the canvas to the main camera and finds the labels, stat
 * bars and lock groups by tag or name. It then gets or creates the Referrer object that supplies
 * sprites and calls SetStats for the saved player. SetStats shows or hides the lock overlay and
 * unlock button, and resets all twenty stat segments. BtnOnClick plays sounds and moves between
 * menus or to the store.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System;
using SmartLocalization;

public class PlayerSelectionListener : MonoBehaviour
{
    private GameObject moreGamesLabel;
    private GameObject levelLabel;
    private GameObject coinsLabel;
    private static bool isDisable = false;

    private GameObject[] lionsArray;
    /// <summary>
    /// Alpha, interactable and blocksRaycasts are always set together, so a hidden group also stops
    /// taking clicks.
    /// </summary>
    private CanvasGroup unlockCG, lockCG;
    private GameObject healthBarPanel, attackBarPanel;
    private GameObject wolfPrice, wolfName, wolfDesc;
    private GameObject unlockBtn;
    private ReferenceScript references;

    // Use this for initialization
    void Start()
    {
        // Requires a Canvas on this same object; worldCamera lets a camera-space canvas render
        // through the main camera.
        gameObject.GetComponent<Canvas>().worldCamera = Camera.main;

        // On the unlock button itself, the button starts hidden; SetStats later shows it again if
        // the selected player is locked.
        if (this.name.Equals("btn_Unlock"))
        {
            unlockCG = GetComponent<CanvasGroup>();
            unlockCG.alpha = 0.0f;
            unlockCG.interactable = false;
            unlockCG.blocksRaycasts = false;
        }

        coinsLabel = GameObject.FindWithTag("lbl_CoinsSelectionMenu");
        coinsLabel.GetComponent<Text>().text = UserPrefs.totalCoins.ToString();

        attackBarPanel = GameObject.Find("AttackBarPanel");
        healthBarPanel = GameObject.Find("HealthBarPanel");

        unlockBtn = GameObject.Find("btn_Unlock");
        wolfPrice = GameObject.FindWithTag("lbl_WolfPrice");
        wolfName = GameObject.FindWithTag("WolfName");
        wolfDesc = GameObject.FindWithTag("lbl_WolfDescription");

        // Reuses an existing Referrer-tagged object and loads the prefab from Resources only when
        // none is found.
        if (GameObject.FindWithTag("Referrer") == null)
        {
            GameObject referral = (GameObject)Instantiate(Resources.Load("Referrer"));
            references = referral.GetComponent<ReferenceScript>();

        }
        else
        {
            references = GameObject.FindWithTag("Referrer").GetComponent<ReferenceScript>();
        }

        // Every instance needs both groups, not only the unlock button, because SetStats writes to
        // both.
        unlockCG = unlockBtn.GetComponent<CanvasGroup>();
        lockCG = GameObject.FindWithTag("lock_SelectionMenu").GetComponent<CanvasGroup>();

        SetStats(UserPrefs.playerID);
    }

    public void BtnOnClick()
    {
        print(this);
        if (this.name.Equals("btn_Play"))
        {
            // Play is ignored while the selected player is still locked.
            if (!UserPrefs.playerUnlockArray[UserPrefs.playerID])
            {
                return;
            }

            SingeltonBase<GAManager>.Instance.LogDesignEvent("PlayerSelection:Play");
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE);
            SingeltonBase<MenuManager>.Instance.SwitchNextMenu();
        }

        else if (this.name.Equals("btn_Back"))
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE);
            SingeltonBase<MenuManager>.Instance.SwitchPreviousMenu();
        }

        else if (this.name.Equals("btn_Store"))
        {
            SingeltonBase<GAManager>.Instance.LogDesignEvent("PlayerSelection:Store");

            // Removes the selection menu before switching to STORE, the state
            // SubMenuManager.SwitchMenu maps to the StoreMenu prefab.
            Destroy(GameObject.FindWithTag("PlayerSelectionMenu"));
            
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, 
                                                            GameManager.GameState.STORE);
        }
        else if (this.name.Equals("btn_Unlock"))
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
        }
    }

    private void PurchasePackage(int requiredCoins)
    {
        
    }

    /// <summary>
    /// The index must be within playerUnlockArray. For example, if index 2 has playerUnlockArray[2]
    /// false, both groups get alpha 1, interactable and raycast blocking, so the lock overlay and
    /// unlock button appear and accept clicks.
    /// </summary>
    public void SetStats(int index)
    {
        if (UserPrefs.playerUnlockArray[index])
        {
            unlockCG.alpha = 0.0f;
            unlockCG.interactable = false;
            unlockCG.blocksRaycasts = false;

            lockCG.alpha = 0.0f;
            lockCG.interactable = false;
            lockCG.blocksRaycasts = false;
        }
        else
        {
            unlockCG.alpha = 1.0f;
            unlockCG.interactable = true;
            unlockCG.blocksRaycasts = true;

            lockCG.alpha = 1.0f;
            lockCG.interactable = true;
            lockCG.blocksRaycasts = true;
        }

        // Expects children named WolfAttackbar_1 to WolfAttackbar_10. Transform.Find returns null
        // for a missing child, and reading .gameObject from null then throws.
        for (int attackPo = 1; attackPo <= 10; attackPo++)
        {
            GameObject activeAttack = attackBarPanel.transform.Find("WolfAttackbar_" + attackPo.ToString()).gameObject;
            activeAttack.GetComponent<Image>().sprite = references.GetSprite("disable");
        }

        // The health bar uses the same scheme, with children WolfHealthbar_1 to WolfHealthbar_10
        // all set to the disable sprite.
        for (int healthPo = 1; healthPo <= 10; healthPo++)
        {
            GameObject activeHealth = healthBarPanel.transform.Find("WolfHealthbar_" + healthPo.ToString()).gameObject;
            activeHealth.GetComponent<Image>().sprite = references.GetSprite("disable");
        }
    }

    /// <summary>
    /// Refreshes the coin label from UserPrefs.totalCoins.
    /// </summary>
    private void UpdateCoins()
    {
        coinsLabel.GetComponent<Text>().text = UserPrefs.totalCoins.ToString();
    }
}
