using UnityEngine;

/// <summary>
/// Holds the game state and the sound state. A new game state is handed to SubMenuManager, which
/// closes the previous state's popup and opens the new one; a sound state plays its sound.
/// </summary>
public class GameManager : SingeltonBase<GameManager>
{
	public enum GameState
	{
		MAINMENU,
		VEHICLESELECTIONMENU,
		PLAYERSELECTIONMENU,
		LEVELSELECTIONMENU,
		LOCKEDLEVELUNLOCK,
		LEVELSETTINGS,
		STORE,
		THANKYOU,
		UNLOCKALLLEVELS,
		EPISODEUNLOCK,
		ADDCARSHOP,
		ADDCARSHOPFORSTORE,
		BUYMOREHINTS,
		SHARESCREEN,
		LOADING,
		GAMEPLAY,
		PAUSEMENU,
		PAUSED,
		RESUME,
		CAMERAROTATION,
		LEVELCOMPLETE,
		LEVELFAIL,
		LEVELSKIP,
		OUTOFCOINS,
		RATEUS,
		CRASHED,
		TIMEOVER,
		PARKINGACHIEVED,
		FINISH
	}

	public enum SoundState
	{
		NONE,
		MENUSOUND,
		GAMEPLAYSOUND,
		BUTTONCLICKSOUND,
		LEVELCOMPLETIONSOUND,
		LEVELFAIL,
		LEVELUPSOUND,
		PLAYERATTACKSOUND,
		PLAYEREATSOUND,
		PLAYERHITSOUND,
		PUNCHSOUND,
		STOMPSOUND,
		GRABEATSOUND,
		THUDSOUND,
		THUNDERSOUND,
		LASERSOUND,
		LAUGH_SOUND,
		WINROARKONG,
		ALIENDEATH1,
		ALIENDEATH2,
		BUILDINGCRASH
	}

	// The game starts in the main menu.
	public GameState currentGameState = GameState.MAINMENU;
	GameState previousGameState = GameState.MAINMENU;

	public GameState GetCurrentGameState()
	{
		return currentGameState;
	}

	public GameState GetPreviousGameState()
	{
		return previousGameState;
	}

	/// <summary>
	/// Keeps the current state as the previous one, then lets SubMenuManager switch the popups.
	/// </summary>
	public void ChangeState(GameState newGameState)
	{
		previousGameState = currentGameState;
		currentGameState = newGameState;
		SingeltonBase<SubMenuManager>.Instance.SwitchMenu(newGameState);
	}

	/// <summary>
	/// Plays the sound of the new sound state; NONE plays nothing.
	/// </summary>
	public void ChangeState(SoundState newSoundState)
	{
		SingeltonBase<SoundManager>.Instance.playStateSound(newSoundState);
	}

	public void ChangeState(SoundState newSoundState, GameState newGameState)
	{
		ChangeState(newSoundState);
		ChangeState(newGameState);
	}

	public void AddCoins(int coins)
	{
		UserPrefs.totalCoins += coins;
		UserPrefs.Save();
	}

	/// <summary>
	/// Callers check the balance first.
	/// </summary>
	public void SubtractCoins(int coins)
	{
		UserPrefs.totalCoins -= coins;
		UserPrefs.Save();
	}
}
