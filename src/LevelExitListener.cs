/*
 * Drives the in-game pause and exit dialog. When each instance starts, it runs name-based setup
 * and then freezes and pauses through the Manager object's PauseResume, muting music, sound and
 * car audio. The resume and cancel handlers restore audio from preferences, destroy the object
 * tagged "LevelExit" and resume gameplay. The restart and home handlers also request an ad and
 * load a scene. BtnOnClick does the same work in one method, choosing the branch by the clicked
 * GameObject's name.
 */
using UnityEngine;

public class LevelExitListener : MonoBehaviour 
{
	
	 GameObject manager;

	void Start()
	{
		manager = GameObject.FindWithTag("Manager");

		// These exact-name checks only add setup: the object named btnCancel enables the sub-menu
		// background, and btn_Restart mutes music early.
		if (this.name.Equals("btnCancel"))
			SingeltonBase<SubMenuManager>.Instance.EnableBackground ();

		if (this.name.Equals("btn_Restart"))
			SingeltonBase<SoundManager>.Instance.MuteMusic ();

		manager.GetComponent<PauseResume>().Freeze();
		manager.GetComponent<PauseResume>().pauseGame();
		SingeltonBase<SoundManager>.Instance.MuteMusic();
		SingeltonBase<SoundManager>.Instance.MuteSound();
		SingeltonBase<SoundManager>.Instance.CarSoundHandling(false);
	}

    /// <summary>
    /// Unity's Destroy is deferred to the end of the frame, so this method still runs to completion
    /// after the dialog root is destroyed.
    /// </summary>
    public void OnResumeClick()
    {
		SingeltonBase<SoundManager>.Instance.CarSoundHandling(true);
        Time.timeScale=1;

		if(UserPrefs.isSound)
		{
			SingeltonBase<SoundManager>.Instance.UnMuteSound();
		}

		if(UserPrefs.isMusic)
		{
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		}
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.GAMEPLAY);
        manager.GetComponent<PauseResume>().UnFreeze();
        manager.GetComponent<PauseResume>().resumeGame();

        Destroy(GameObject.FindWithTag("LevelExit"));

    }
    /// <summary>
    /// Changes only the game state, with no sound state passed.
    /// </summary>
    void SetGameplayState()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.GAMEPLAY);
    }

    /// <summary>
    /// Same result as OnResumeClick. Destroying the dialog first is harmless because Destroy is
    /// deferred.
    /// </summary>
    public void OnCancelClick()
    {
		SingeltonBase<SoundManager>.Instance.CarSoundHandling(true);
        Time.timeScale=1;
		if(UserPrefs.isSound)
		{
			SingeltonBase<SoundManager>.Instance.UnMuteSound();
		}
		if(UserPrefs.isMusic)
		{
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		}
		Destroy(GameObject.FindWithTag("LevelExit"));

        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
        manager.GetComponent<PauseResume>().UnFreeze();
		manager.GetComponent<PauseResume>().resumeGame();
    }

    /// <summary>
    /// The LoadScene coroutine runs on this component. The GAMEPLAY state is set right after the
    /// coroutine starts, before any loading has finished.
    /// </summary>
    public void OnRestartClick()
    {
        Time.timeScale=1;

		if(UserPrefs.isSound)
		{
			SingeltonBase<SoundManager>.Instance.UnMuteSound();
		}

		if(UserPrefs.isMusic)
		{
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		}

		SingeltonBase<AdsManager>.Instance.ShowAdOnLevelEnd();
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
		manager.GetComponent<PauseResume>().UnFreeze();
		Destroy(GameObject.FindWithTag("LevelExit"));
		Instantiate(Resources.Load("uGUIMenus/Loading"));
		StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(1.0f));
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
		setMissionType();

    }

    /// <summary>
    /// HUD events are stopped before MenuScene is requested. The scene switch completes in the next
    /// frame, so the MAINMENU state change after it still runs.
    /// </summary>
    public void OnHomeClick()
    {
        Time.timeScale=1;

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

		SingeltonBase<AdsManager>.Instance.ShowAdOnLevelEnd();
		manager.GetComponent<PauseResume>().UnFreeze();

		
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE);
        SingletonForScripts<References>.Instance._eventHandlerHUD.StopEverything();
        Application.LoadLevel("MenuScene");
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);

    }

    /// <summary>
    /// Branches on this GameObject's own name. A name matching none of btn_Resume, btn_Cancel,
    /// btn_Restart or btn_Home only gets timeScale and audio restored.
    /// </summary>
    public void BtnOnClick()
    {
        Time.timeScale=1;
		if(UserPrefs.isSound)
		{
			SingeltonBase<SoundManager>.Instance.UnMuteSound();
		}
		if(UserPrefs.isMusic)
		{
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		}

        if (this.name.Equals("btn_Resume") || this.name.Equals("btn_Cancel"))
		{
			SingeltonBase<SoundManager>.Instance.CarSoundHandling(true);
            Destroy(GameObject.FindWithTag("LevelExit"));
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
			manager.GetComponent<PauseResume>().UnFreeze();
			manager.GetComponent<PauseResume>().resumeGame();
		}
        if (this.name.Equals("btn_Restart"))
        {
			SingeltonBase<AdsManager>.Instance.ShowAdOnLevelEnd();
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			manager.GetComponent<PauseResume>().UnFreeze();
			manager.GetComponent<PauseResume>().resumeGame();
            Destroy(GameObject.FindWithTag("LevelExit"));
            // Unlike OnRestartClick, this branch loads the "Gameplay" scene directly, without the
            // Loading prefab or the coroutine.
            Application.LoadLevel("Gameplay");
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
			setMissionType();
        }
        if (this.name.Equals("btn_Home"))
        {
			SingeltonBase<AdsManager>.Instance.ShowAdOnLevelEnd();
			manager.GetComponent<PauseResume>().UnFreeze();
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE);

			// Mutes as well as unmutes, so the saved settings are applied again.
			if (UserPrefs.isSound)
				SingeltonBase<SoundManager>.Instance.UnMuteSound();
			else
				SingeltonBase<SoundManager>.Instance.MuteSound();

			if (UserPrefs.isMusic)
				SingeltonBase<SoundManager>.Instance.UnMuteMusic();
			else
				SingeltonBase<SoundManager>.Instance.MuteMusic();

            // HUD events are stopped before the dialog is destroyed and the menu scene is
            // requested.
            SingletonForScripts<References>.Instance._eventHandlerHUD.StopEverything();
            Destroy(GameObject.FindWithTag("LevelExit"));
            Application.LoadLevel("MenuScene");
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
        }

    }

	void setMissionType()
	{
	}
	
}
