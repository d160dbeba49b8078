using UnityEngine;

/// <summary>
/// Values shared by the scripts while the game runs; they are not saved.
/// </summary>
public static class Variables
{
	/// <summary>
	/// What a finished rewarded video pays, set by the button that asks for the video.
	/// </summary>
	public enum VideoAdReward
	{
		FREE_COINS,
		PLAYER_UNLOCK,
		LEVEL_UNLOCK
	}

	public static VideoAdReward videoAdRewardType = VideoAdReward.FREE_COINS;

	// Seconds the menu fade takes to darken, and again to clear.
	public static float fadding_time = 0.5f;

	// Score of the current level.
	public static int points = 0;

	// Enemies left on an ALIEN_KILLING level.
	public static int currentMissionCount = 0;

	// True while the player is attacking or shifting, so movement waits.
	public static bool isAttack = false;

	public static bool isLevelComplete = false;
	public static bool isLevelFail = false;

	// Levels cleared since the last rate-us prompt.
	public static int rateCount = 0;
}
