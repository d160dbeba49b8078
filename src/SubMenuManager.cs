/*
 * Turns game-state changes into popup menus or ads. SwitchMenu first destroys the popup that
 * belongs to GameManager's previous state. It then instantiates the prefab under
 * Resources/uGUIMenus for the new state, or asks AdsManager for an ad. DestoryPreviousMenu finds
 * popups by tag, so each prefab's tag must match the tag its state looks up. States without a
 * case, or with an empty case, such as GAMEPLAY or RESUME, leave the scene untouched.
 */
using UnityEngine;
using DarkArtsStudios.ScreenshotCreator;

// Component for many menus in game
public class SubMenuManager : SingeltonBase<SubMenuManager>
{
    void Start()
    {
    }

    /// <summary>
    /// Teardown always uses GameManager.GetPreviousGameState, whatever state is passed in. For
    /// example, going from PAUSEMENU to LEVELSETTINGS destroys the LevelExit-tagged object and then
    /// instantiates the LevelSettings prefab.
    /// </summary>
    public void SwitchMenu(GameManager.GameState currentGameState)
    {
        DestoryPreviousMenu(SingeltonBase<GameManager>.Instance.GetPreviousGameState());

        switch (currentGameState)
        {
            // The level-end states show an ad instead of instantiating a popup; LEVELFAIL calls a
            // separate ad method.
            case GameManager.GameState.LEVELCOMPLETE:
                SingeltonBase<AdsManager>.Instance.ShowLevelEndOrCategoryAd();
                break;
            case GameManager.GameState.LEVELFAIL:
                SingeltonBase<AdsManager>.Instance.ShowLevelEndOrCategoryAdOnFail();
                break;
            case GameManager.GameState.SHARESCREEN:
                break;
            case GameManager.GameState.CRASHED:
                Instantiate(Resources.Load("uGUIMenus/LevelCrash"));
                break;
            case GameManager.GameState.LEVELSKIP:
                Instantiate(Resources.Load("uGUIMenus/LevelSkip"));
                break;
            case GameManager.GameState.OUTOFCOINS:
                Instantiate(Resources.Load("uGUIMenus/LevelOutOfCoins"));
                break;
            case GameManager.GameState.TIMEOVER:
                Instantiate(Resources.Load("uGUIMenus/LevelOutOfFuel"));
                break;
            case GameManager.GameState.RATEUS:
                // The rate-us prompt appears only while UserPrefs.isRatesUS is false; otherwise
                // this state change shows nothing.
                if(!UserPrefs.isRatesUS)
                    Instantiate(Resources.Load("uGUIMenus/RateUsConfirmation"));
                break;
            case GameManager.GameState.LEVELSETTINGS:
                Instantiate(Resources.Load("uGUIMenus/LevelSettings"));
                break;
            case GameManager.GameState.PAUSEMENU:
                Instantiate(Resources.Load("uGUIMenus/PauseMenu"));
                break;
            case GameManager.GameState.THANKYOU:
                Instantiate(Resources.Load("uGUIMenus/LevelThankyou"));
                break;
            case GameManager.GameState.EPISODEUNLOCK:
                Instantiate(Resources.Load("uGUIMenus/LevelUnlockEpisode"));
                break;              
            case GameManager.GameState.STORE:
                // Only the Instantiate is guarded by this check. The Store:Open design event below
                // is logged on every STORE switch, including one that comes from THANKYOU.
                if(SingeltonBase<GameManager>.Instance.GetPreviousGameState()!= GameManager.GameState.THANKYOU)
                Instantiate(Resources.Load("uGUIMenus/StoreMenu"));
                    SingeltonBase<GAManager>.Instance.LogDesignEvent("Store:Open");
                break;
            case GameManager.GameState.ADDCARSHOP:
                break;
            case GameManager.GameState.GAMEPLAY:
                break;
            case GameManager.GameState.PARKINGACHIEVED:
                break;
            case GameManager.GameState.RESUME:
                break;
            case GameManager.GameState.FINISH:
                break;
            case GameManager.GameState.UNLOCKALLLEVELS:
                Instantiate(Resources.Load("uGUIMenus/UnlockAllLevels"));
                break;            
            case GameManager.GameState.LOCKEDLEVELUNLOCK:
                Instantiate(Resources.Load("uGUIMenus/LockedLevelSkipCoinVideo"));
                break;
            case GameManager.GameState.ADDCARSHOPFORSTORE:
                break;            
            // The PAUSED state loads the ParkingAchieved prefab, while PARKINGACHIEVED itself
            // creates nothing.
            case GameManager.GameState.PAUSED:
                Instantiate(Resources.Load("uGUIMenus/ParkingAchieved"));
                break;
            case GameManager.GameState.BUYMOREHINTS:
                break;
        }
    }

    /// <summary>
    /// FindWithTag returns a single active object with the given tag, so each call removes at most
    /// one popup, and inactive popups are not found.
    /// </summary>
    public void DestoryPreviousMenu(GameManager.GameState previousGameState)
    {
        switch (previousGameState)
        {
            case GameManager.GameState.LEVELCOMPLETE:
                break;
            case GameManager.GameState.LEVELFAIL:
                break;
            case GameManager.GameState.SHARESCREEN:
                break;
            case GameManager.GameState.CRASHED:
                GameObject levelCrash = GameObject.FindWithTag("LevelCrash");
                if (levelCrash != null)
                    Destroy(levelCrash);
                break;
            case GameManager.GameState.LEVELSKIP:
                GameObject levelSkip = GameObject.FindWithTag("LevelSkip");
                if (levelSkip != null)
                    Destroy(levelSkip);
                break;
            case GameManager.GameState.OUTOFCOINS:
                GameObject levelOutOfCoins = GameObject.FindWithTag("LevelOutOfCoins");
                if (levelOutOfCoins != null)
                    Destroy(levelOutOfCoins);
                break;
            case GameManager.GameState.TIMEOVER:
                // The TIMEOVER popup is found by the LevelOutOfFuel tag, matching the
                // LevelOutOfFuel prefab that SwitchMenu loads for that state.
                GameObject levelTimeOver = GameObject.FindWithTag("LevelOutOfFuel");
                if (levelTimeOver != null)
                    Destroy(levelTimeOver);
                break;
            case GameManager.GameState.RATEUS:
                break;
            case GameManager.GameState.LEVELSETTINGS:
                GameObject levelSettings = GameObject.FindWithTag("LevelSettings");
                if (levelSettings != null)
                    Destroy(levelSettings);
                break;
            case GameManager.GameState.PAUSEMENU:
                // The PAUSEMENU popup is found by the LevelExit tag, so the PauseMenu prefab must
                // carry that tag to be removed.
                GameObject levelExit = GameObject.FindWithTag("LevelExit");
                if (levelExit != null)
                    Destroy(levelExit);
                break;
            case GameManager.GameState.THANKYOU:
                GameObject levelThankyou = GameObject.FindWithTag("LevelThankyou");
                if (levelThankyou != null)
                    Destroy(levelThankyou);
                break;
            case GameManager.GameState.EPISODEUNLOCK:
                GameObject levelUnlockEpisode = GameObject.FindWithTag("LevelUnlockEpisode");
                if (levelUnlockEpisode != null)
                    Destroy(levelUnlockEpisode);
                break;
            case GameManager.GameState.STORE:
                GameObject storeMenu = GameObject.FindWithTag("StoreMenu");
                if (storeMenu != null)
                    Destroy(storeMenu);
                break;
            case GameManager.GameState.ADDCARSHOP:
                break;            
            case GameManager.GameState.UNLOCKALLLEVELS:
                // Removes the panel created by the UNLOCKALLLEVELS case of SwitchMenu, found by
                // its UnlockAllLevels tag.
                GameObject UnlockAllPanel = GameObject.FindWithTag("UnlockAllLevels");
                Destroy(UnlockAllPanel);
                break;
            case GameManager.GameState.LOCKEDLEVELUNLOCK:
                
                break;
            
            case GameManager.GameState.PARKINGACHIEVED:
                break;
            case GameManager.GameState.BUYMOREHINTS:
                break;
            case GameManager.GameState.ADDCARSHOPFORSTORE:
                break;            
        }
    }

    public void EnableBackground()
    {
        GameObject backGround = GameObject.FindWithTag("SubMenuBackground");
        if (backGround != null)
        {
        }
    }
}
