/*
 * Runs the level-fail panel. Start stops car audio, sets the fail flag, logs a one-based design
 * event, mutes music and sets the LEVELFAIL sound state. Each handler first restores sound and
 * music from saved preferences, then goes home, retries, skips or closes. Skip goes through
 * ShowSkipMenu, which may advance for free through NextLevel, open the paid-skip state, or report
 * too few coins. NextLevel can roll over into the next episode through LevelOfNextEp.
 */
using UnityEngine;

public class LevelFailListener : MonoBehaviour {

	GameObject manager;
	
	void Start () {

		SingeltonBase<SoundManager>.Instance.CarSoundHandling(false);

		manager = GameObject.FindWithTag("Manager");
		Variables.isLevelFail=true;
		// currentLevel 0 logs "Gameplay:LevelFail:1".
		SingeltonBase<GAManager>.Instance.LogDesignEvent("Gameplay:LevelFail:" + (UserPrefs.currentLevel+1));
        SingeltonBase<SoundManager>.Instance.MuteMusic();
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELFAIL);



        // This runs after the LEVELFAIL state is set, and only when sound effects are enabled.
        if (UserPrefs.isSound)
            SingeltonBase<SoundManager>.Instance.muteMusicExceptEffectSource();
		
	}

	public void onHomeBtnClick()
	{
		
		if(UserPrefs.isSound)
		{
			SingeltonBase<SoundManager>.Instance.UnMuteSound();
		}
		
		if(UserPrefs.isMusic)
		{
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		}

		if (GameObject.Find("MenuManager"))
			GameObject.Find("MenuManager").GetComponent<MenuManager>().isCameraShifted = false;

        manager.GetComponent<PauseResume>().UnFreeze();
        manager.GetComponent<PauseResume>().resumeGame();
        Time.timeScale = 1;
		
		SingeltonBase<AdsManager>.Instance.ShowAdOnLevelEnd();
        Destroy(GameObject.FindWithTag("LevelFail"));
        // LoadLevelAsync loads in the background, so the MAINMENU state change below runs before
        // the new scene appears.
        Application.LoadLevelAsync("MenuScene");
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
    }

	
	/// <summary>
	/// Retry makes no PauseResume call and does not touch timeScale. It shows Loading and starts a
	/// LoadScene(1.0f) coroutine owned by this component.
	/// </summary>
	public void onRetryBtnClick()
	{
		
		if(UserPrefs.isSound)
		{
			SingeltonBase<SoundManager>.Instance.UnMuteSound();
		}
		
		if(UserPrefs.isMusic)
		{
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		}

		SingeltonBase<AdsManager>.Instance.ShowAdOnLevelEnd();
		Destroy(GameObject.FindWithTag("LevelFail"));
		Instantiate(Resources.Load ("uGUIMenus/Loading"));
		setMissionType();

        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,
                                                        GameManager.GameState.LOADING);
        StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(1.0f));
	}


	/// <summary>
	/// Unfreezes, resumes and resets timeScale before ShowSkipMenu, so every path out of the skip
	/// logic starts from running gameplay.
	/// </summary>
	public void onSkipBtnClick()
	{
		if(UserPrefs.isSound)
		{
			SingeltonBase<SoundManager>.Instance.UnMuteSound();
		}
		
		if(UserPrefs.isMusic)
		{
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		}

        manager.GetComponent<PauseResume>().UnFreeze();
        manager.GetComponent<PauseResume>().resumeGame();
        Time.timeScale = 1;
        ShowSkipMenu();
	}


	/// <summary>
	/// Only restores audio and timeScale and destroys the object tagged "LevelFail". No PauseResume
	/// call is made.
	/// </summary>
	public void onCloseBtnClick()
	{

		if(UserPrefs.isSound)
		{
			SingeltonBase<SoundManager>.Instance.UnMuteSound();
		}
		
		if(UserPrefs.isMusic)
		{
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		}

        Time.timeScale = 1;
        Destroy(GameObject.FindWithTag("LevelFail"));
	}

    /// <summary>
    /// Chooses what Skip does. When currentLevel is 24 or more, LEVELSKIP is entered only if a
    /// later episode exists and is still locked; otherwise MenuScene loads.
    /// </summary>
    void ShowSkipMenu()
    {
        if (UserPrefs.currentLevel + 1 > 24)
        {
            if (UserPrefs.currentEpisode < UserPrefs.unlockLevelsArrays.Length
                && !UserPrefs.episodeUnlockArray[UserPrefs.currentEpisode])
            {
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSKIP);
            }
            else
            {
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
                Application.LoadLevel("MenuScene");
            }
        }
        else
        {
            // Index currentEpisode-1 requires currentEpisode to be at least 1. The player moves on
            // free when the next level is already unlocked: currentLevel 7 needs 9 unlocked.
            if (UserPrefs.currentLevel + 1 < UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1])
            {
                NextLevel();
            }

            else
            {
                Destroy(GameObject.FindGameObjectWithTag("LevelFail"));

                // Skipping locked levels needs at least 200 coins: 200 gives LEVELSKIP and 199
                // gives OUTOFCOINS. The fail panel is destroyed first in both cases.
                if (UserPrefs.totalCoins >= 200)
                    SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSKIP);
                else

                    SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.OUTOFCOINS);
                
            }
        }
    }
    /// <summary>
    /// With currentLevel 7, the else branch makes it 8 and reloads gameplay. With currentLevel 24
    /// or more in episode 1 of a longer array, episode index 1 is unlocked, currentEpisode becomes
    /// 2, currentLevel becomes 0 and progress is saved. LevelOfNextEp then raises currentLevel to 1
    /// after that save.
    /// </summary>
    void NextLevel()
	{
		
		if (UserPrefs.currentLevel+1 > 24){
			if(UserPrefs.currentEpisode < UserPrefs.unlockLevelsArrays.Length)
			{
				UserPrefs.episodeUnlockArray[UserPrefs.currentEpisode]=true;
				UserPrefs.currentEpisode=UserPrefs.currentEpisode+1;
				UserPrefs.currentLevel = 0;
				UserPrefs.Save();
				LevelOfNextEp();
			}
			else{
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
                Application.LoadLevel("MenuScene");
			}	
		}
		else{
			UserPrefs.currentLevel++;
			setMissionType();
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
            StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(0.0f));
		}
		
	}
	
	/// <summary>
	/// The increment has no upper cap here. Afterwards it goes to vehicle selection when
	/// MenuManager reports that menu present, otherwise straight to gameplay.
	/// </summary>
	void LevelOfNextEp()
	{
		UserPrefs.currentLevel ++;

		if (SingeltonBase<MenuManager>.Instance.isVehicleMenuPresent){
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.VEHICLESELECTIONMENU);
            Application.LoadLevel("MenuScene");
		}
		else
		{
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
            StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(0.0f));
		}
	}
	
	/// <summary>
	/// Acts only when currentLevel is 24 or more and a later episode exists. It unlocks that
	/// episode, sets the current episode's count to 6 and the next one's to 1, then saves.
	/// </summary>
	void UnlockNextEpisode()
	{
		if(UserPrefs.currentLevel >=24)
		{
			Debug.Log("Next Episode Unlocked");
			if(UserPrefs.currentEpisode < UserPrefs.unlockLevelsArrays.Length)
			{
				UserPrefs.episodeUnlockArray[UserPrefs.currentEpisode]=true;
				UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode-1] = 6;
				UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode] = 1;
				UserPrefs.Save();
			}
		}
	}
	
	void setMissionType()
	{
	}
	
}
