/*
 * Runs the level-complete panel. Start stops the player's run animation and marks the level
 * complete. It may raise the episode's unlocked-level count, then saves progress, logs an
 * analytics design event and pauses the game. Each button handler restores sound and music from
 * saved preferences, unfreezes through the Manager object's PauseResume, sets Time.timeScale back
 * to 1 and requests the end-of-level ad. It then either changes scene or just resumes. Every
 * handler reads manager, which Start sets, so no click should arrive before Start has run.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelCompleteListener : MonoBehaviour {
	
	/// <summary>
	/// Found by the "Manager" tag in Start. Each handler reaches PauseResume through it.
	/// </summary>
	GameObject manager;
	public Button btnNext;

	public Button btn_Home;

	public Button btn_retry;
	
	// Use this for initialization
	void Start () {

        // GetComponent returns null when the player has no Animator, so the RunSpeed reset is
        // skipped for such a player instead of throwing.
        if (SingletonForScripts<References>.Instance.player.GetComponent<Animator>())
            SingletonForScripts<References>.Instance.player.GetComponent<Animator>().SetFloat("RunSpeed", 0);

		manager = GameObject.FindWithTag("Manager");
		
		Variables.isLevelComplete=true;
		SingeltonBase<SoundManager>.Instance.CarSoundHandling(false);

        //Level Handling
        if(UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1] == (UserPrefs.currentLevel+1))
        {
            // A level is unlocked only when the level just cleared is the newest unlocked one of
            // the current episode. With currentLevel 5 and 6 unlocked, the count becomes 7.
            // Replaying an older level or clearing index 23 adds nothing.
            if (UserPrefs.currentLevel < 23)            
                UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1] = UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1] + 1;            
        }

		SingeltonBase<SoundManager>.Instance.CarSoundHandling(false);
		// Saving after the unlock step persists the raised count before the game is paused.
		UserPrefs.Save();
		// The logged level is one-based: currentLevel 0 logs "Gameplay:LevelComplete:1".
		SingeltonBase<GAManager>.Instance.LogDesignEvent("Gameplay:LevelComplete:" + (UserPrefs.currentLevel+1));
		// Each handler undoes this pause with UnFreeze and Time.timeScale = 1. Time.timeScale is
		// global and outlives scene loads.
		manager.GetComponent<PauseResume>().pauseGame();

        // Index 23 is the highest value NextLevel ever raises currentLevel to. Here the Next
        // button is hidden and disabled, and Home and Retry are moved to new anchored positions.
        if (UserPrefs.currentLevel == 23)
        {
            btnNext.GetComponent<Image>().enabled = false;
            btnNext.interactable = false;

            btn_Home.GetComponent<RectTransform>().anchoredPosition = new Vector2(-163f, -213f);
            btn_retry.GetComponent<RectTransform>().anchoredPosition = new Vector2(159, -213f);
        }

        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELCOMPLETIONSOUND);

        // This runs after the completion sound state is set, and only when sound effects are
        // enabled.
        if (UserPrefs.isSound)
            SingeltonBase<SoundManager>.Instance.muteMusicExceptEffectSource();
		
	}


	/// <summary>
	/// Goes back to the main menu. It clears MenuManager's isCameraShifted only when an object
	/// named MenuManager exists; GameObject.Find returns null otherwise.
	/// </summary>
	public void onHomeBtnClick()
	{

        if (UserPrefs.isSound)
            SingeltonBase<SoundManager>.Instance.UnMuteSound();

        if (UserPrefs.isMusic)
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();

        if (GameObject.Find("MenuManager"))
            GameObject.Find("MenuManager").GetComponent<MenuManager>().isCameraShifted = false;

        manager.GetComponent<PauseResume>().UnFreeze();
		Time.timeScale = 1;

        SingeltonBase<AdsManager>.Instance.ShowAdOnLevelEnd();
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
        Application.LoadLevel("MenuScene");
	}
	
	/// <summary>
	/// Replays the level. It shows the Loading prefab, sets the LOADING state and starts
	/// MenuManager.LoadScene(1.0f) as a coroutine owned by this component, so the coroutine stops
	/// if this object is destroyed or disabled first.
	/// </summary>
	public void onRetryBtnClick()
	{

        if (UserPrefs.isSound)
            SingeltonBase<SoundManager>.Instance.UnMuteSound();

        if (UserPrefs.isMusic)
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();

		manager.GetComponent<PauseResume>().UnFreeze();
		Time.timeScale = 1;
		
		SingeltonBase<AdsManager>.Instance.ShowAdOnLevelEnd();
		Instantiate(Resources.Load ("uGUIMenus/Loading"));
		setMissionType();

        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, 
                                                        GameManager.GameState.LOADING);
        StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(1.0f));

	}

	public void onNextBtnClick()
	{
		// The tutorial flag is set and saved only once, on leaving level index 3 or 4; later
		// clears skip the save.
		if(UserPrefs.currentLevel == 4 || UserPrefs.currentLevel == 3)
		{
			if(!UserPrefs.isTutorialFinished)
			{
				UserPrefs.isTutorialFinished=true;
				UserPrefs.Save();
			}
		}

        if (UserPrefs.isSound)
            SingeltonBase<SoundManager>.Instance.UnMuteSound();

        if (UserPrefs.isMusic)
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();

		manager.GetComponent<PauseResume>().UnFreeze();
		Time.timeScale = 1;
		
		SingeltonBase<AdsManager>.Instance.ShowAdOnLevelEnd();
		Instantiate(Resources.Load ("uGUIMenus/Loading"));
		NextLevel();
	}

	/// <summary>
	/// Closes the panel and resumes play in the same scene, with no scene load and no ad.
	/// </summary>
	public void onCloseBtnClick()
	{
        if (UserPrefs.isSound)
            SingeltonBase<SoundManager>.Instance.UnMuteSound();

		manager.GetComponent<PauseResume>().UnFreeze();
		manager.GetComponent<PauseResume>().resumeGame();
        if (UserPrefs.isMusic)
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		Time.timeScale = 1;
	}

	/// <summary>
	/// Advances past the cleared level. With currentLevel 10, the else branch raises it to 11 and
	/// loads with 0.0f. With currentLevel 23, 23+1 &gt;= 24 is true: if another episode exists,
	/// episodeUnlockArray[currentEpisode] is set, currentLevel becomes 0 and progress is saved,
	/// while currentEpisode stays as it is. If no episode remains, MenuScene loads.
	/// </summary>
	void NextLevel()
	{
		
		if (UserPrefs.currentLevel+1 >= 24){
			if(UserPrefs.currentEpisode < UserPrefs.unlockLevelsArrays.Length)
			{
				UserPrefs.episodeUnlockArray[UserPrefs.currentEpisode]=true;
				UserPrefs.currentLevel = 0;
				UserPrefs.Save();
				setMissionType();

                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
                StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(0));
			}
			else{

                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
                Application.LoadLevel("MenuScene");
			}	
		}
		else{
			// In this branch currentLevel is at most 22, so the guard always passes.
			if(UserPrefs.currentLevel < 23)
                UserPrefs.currentLevel++;

			setMissionType();
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
            StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(0.0f));
		}
		
	}
	
	/// <summary>
	/// Raises currentLevel, capped at 23. It then opens MenuScene in the vehicle-selection state
	/// when MenuManager reports that menu present; otherwise it loads gameplay.
	/// </summary>
	void LevelOfNextEp()
	{
		if (UserPrefs.currentLevel < 23)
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
	/// Acts only when currentLevel is 24 or more and a later episode exists. It marks that episode
	/// unlocked, sets the current episode's count to 6 and the next one's to 1, then saves.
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
