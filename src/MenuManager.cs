using UnityEngine;
using System.Collections;

/// <summary>
/// Opens the menu scene's menus: the main menu, the player selection menu and the level selection
/// menu, each a prefab in Resources/uGUIMenus. Next goes main menu -> player selection -> the
/// level UserPrefs.currentLevel; previous goes back to the main menu.
/// </summary>
public class MenuManager : SingeltonBase<MenuManager>
{
	enum Menu
	{
		MAIN,
		PLAYER_SELECTION,
		LEVEL_SELECTION
	}

	// The running scene load; the loading screen shows its progress.
	public AsyncOperation async;

	// The player selection menu sits between the main menu and the game.
	public bool isVehicleMenuPresent = true;

	// Whether the menu camera has moved off the main menu's view.
	public bool isCameraShifted = false;

	// Set while a level loads; the level clears it once its loading overlay is hidden.
	public static bool loadingCalled = false;

	// Seconds the loading screen shows before the level starts.
	public float loadingDelay = 1.0f;

	Menu currentMenu = Menu.MAIN;

	/// <summary>
	/// Opens the menu of the current game state: the player selection menu for
	/// VEHICLESELECTIONMENU and PLAYERSELECTIONMENU, the level selection menu for
	/// LEVELSELECTIONMENU, else the main menu.
	/// </summary>
	public void StartMenu()
	{
		switch (SingeltonBase<GameManager>.Instance.GetCurrentGameState())
		{
			case GameManager.GameState.VEHICLESELECTIONMENU:
			case GameManager.GameState.PLAYERSELECTIONMENU:
				OpenMenu(Menu.PLAYER_SELECTION);
				break;
			case GameManager.GameState.LEVELSELECTIONMENU:
				OpenMenu(Menu.LEVEL_SELECTION);
				break;
			case GameManager.GameState.MAINMENU:
				OpenMenu(Menu.MAIN);
				break;
			default:
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.MAINMENU);
				OpenMenu(Menu.MAIN);
				break;
		}
	}

	public void SwitchNextMenu()
	{
		if (currentMenu == Menu.MAIN)
		{
			DestroyMenu("MainMenu");
			if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() != GameManager.GameState.VEHICLESELECTIONMENU)
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.VEHICLESELECTIONMENU);
			OpenMenu(Menu.PLAYER_SELECTION);
		}
		else
		{
			// The chosen player goes into the level UserPrefs.currentLevel.
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.LOADING);
			Instantiate(Resources.Load("uGUIMenus/Loading"));
			StartCoroutine(LoadScene(loadingDelay));
		}
	}

	public void SwitchPreviousMenu()
	{
		if (currentMenu == Menu.MAIN)
			return;
		DestroyMenu(currentMenu == Menu.PLAYER_SELECTION ? "PlayerSelectionMenu" : "LevelSelectionMenu");
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.MAINMENU);
		OpenMenu(Menu.MAIN);
	}

	/// <summary>
	/// Loads the Gameplay scene in the background and lets it start after delay seconds. async is
	/// set at once, before the caller's loading screen reads its progress. The wait runs on this
	/// manager, which outlives the popup that asked for the load.
	/// </summary>
	public IEnumerator LoadScene(float delay)
	{
		loadingCalled = true;
		async = Application.LoadLevelAsync("Gameplay");
		async.allowSceneActivation = false;
		StartCoroutine(ActivateScene(async, delay));
		return WaitForScene(async);
	}

	IEnumerator ActivateScene(AsyncOperation operation, float delay)
	{
		yield return new WaitForSeconds(delay);
		operation.allowSceneActivation = true;
	}

	IEnumerator WaitForScene(AsyncOperation operation)
	{
		yield return operation;
	}

	void OpenMenu(Menu menu)
	{
		currentMenu = menu;
		switch (menu)
		{
			case Menu.MAIN:
				Instantiate(Resources.Load("uGUIMenus/MainMenu"));
				break;
			case Menu.PLAYER_SELECTION:
				Instantiate(Resources.Load("uGUIMenus/PlayerSelectionMenu"));
				break;
			case Menu.LEVEL_SELECTION:
				Instantiate(Resources.Load("uGUIMenus/LevelSelectionMenu"));
				break;
		}
	}

	void DestroyMenu(string menuTag)
	{
		GameObject menu = GameObject.FindWithTag(menuTag);
		if (menu != null)
			Destroy(menu);
	}
}
