using UnityEngine;

/// <summary>
/// The player's saved settings and progress. They are read from PlayerPrefs on first use, so they
/// are in force from the first scene on, and Save writes them back to disk.
/// </summary>
public static class UserPrefs
{
	// One episode of 24 levels (0 to 23); four players to choose from.
	const int EPISODES = 1;
	const int PLAYERS = 4;

	public static bool isSound = true;
	public static bool isMusic = true;

	public static int totalCoins = 0;

	// Level being played (0 to 23) and its episode, counted from 1.
	public static int currentLevel = 0;
	public static int currentEpisode = 1;

	// Per episode: how many levels are unlocked, and whether the episode is open.
	public static int[] unlockLevelsArrays = new int[EPISODES];
	public static bool[] episodeUnlockArray = new bool[EPISODES];

	// The chosen player and which players are unlocked.
	public static int currentPlayer = 0;
	public static bool[] playerUnlockArray = new bool[PLAYERS];

	// The form the player left the last level in: robot, else dinosaur.
	public static bool isRobo = true;

	public static bool isTutorialFinished = false;
	public static bool isRatesUS = false;

	// Bought "no ads": no interstitials.
	public static bool isIgnoreAds = false;

	// Build setting, not saved: the Amazon store build rates on Amazon and skips tracking.
	public static bool isAmazonBuild = false;

	/// <summary>
	/// The player the selection menu shows and the game draws: the same value as currentPlayer.
	/// </summary>
	public static int playerID
	{
		get { return currentPlayer; }
	}

	static UserPrefs()
	{
		Load();
	}

	/// <summary>
	/// Reads the saved values; a new player gets sound and music on, no coins, the first level of
	/// the first episode and the first player unlocked, and the robot form.
	/// </summary>
	public static void Load()
	{
		isSound = PlayerPrefs.GetInt("isSound", 1) == 1;
		isMusic = PlayerPrefs.GetInt("isMusic", 1) == 1;
		totalCoins = PlayerPrefs.GetInt("totalCoins", 0);
		currentLevel = PlayerPrefs.GetInt("currentLevel", 0);
		currentEpisode = PlayerPrefs.GetInt("currentEpisode", 1);
		for (int i = 0; i < EPISODES; i++)
		{
			unlockLevelsArrays[i] = PlayerPrefs.GetInt("unlockLevels" + i, i == 0 ? 1 : 0);
			episodeUnlockArray[i] = PlayerPrefs.GetInt("episodeUnlock" + i, i == 0 ? 1 : 0) == 1;
		}
		currentPlayer = PlayerPrefs.GetInt("currentPlayer", 0);
		for (int i = 0; i < PLAYERS; i++)
			playerUnlockArray[i] = PlayerPrefs.GetInt("playerUnlock" + i, i == 0 ? 1 : 0) == 1;
		isRobo = PlayerPrefs.GetInt("isRobo", 1) == 1;
		isTutorialFinished = PlayerPrefs.GetInt("isTutorialFinished", 0) == 1;
		isRatesUS = PlayerPrefs.GetInt("isRatesUS", 0) == 1;
		isIgnoreAds = PlayerPrefs.GetInt("isIgnoreAds", 0) == 1;
	}

	public static void Save()
	{
		PlayerPrefs.SetInt("isSound", isSound ? 1 : 0);
		PlayerPrefs.SetInt("isMusic", isMusic ? 1 : 0);
		PlayerPrefs.SetInt("totalCoins", totalCoins);
		PlayerPrefs.SetInt("currentLevel", currentLevel);
		PlayerPrefs.SetInt("currentEpisode", currentEpisode);
		for (int i = 0; i < EPISODES; i++)
		{
			PlayerPrefs.SetInt("unlockLevels" + i, unlockLevelsArrays[i]);
			PlayerPrefs.SetInt("episodeUnlock" + i, episodeUnlockArray[i] ? 1 : 0);
		}
		PlayerPrefs.SetInt("currentPlayer", currentPlayer);
		for (int i = 0; i < PLAYERS; i++)
			PlayerPrefs.SetInt("playerUnlock" + i, playerUnlockArray[i] ? 1 : 0);
		PlayerPrefs.SetInt("isRobo", isRobo ? 1 : 0);
		PlayerPrefs.SetInt("isTutorialFinished", isTutorialFinished ? 1 : 0);
		PlayerPrefs.SetInt("isRatesUS", isRatesUS ? 1 : 0);
		PlayerPrefs.SetInt("isIgnoreAds", isIgnoreAds ? 1 : 0);
		PlayerPrefs.Save();
	}
}
