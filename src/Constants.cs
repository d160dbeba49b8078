using UnityEngine;

/// <summary>
/// Fixed game data: the score target of each level of an episode (levels 0 to 23), the coins a
/// cleared level pays, and the attack and level types.
/// </summary>
public static class Constants
{
	/// <summary>
	/// Points needed to clear each level, rising with the PointsManager tiers: levels 0-5 score a
	/// human 8 and a robot 15, levels 6-13 score 10 and 20, and from level 14 on 30 and 50.
	/// </summary>
	public static int[] LevelTargetPoints = new int[] {
		40, 50, 60, 80, 100, 120,
		150, 170, 190, 210, 230, 250, 270, 300,
		400, 450, 500, 550, 600, 650, 700, 750, 800, 900 };

	/// <summary>
	/// Coins added when a level is cleared.
	/// </summary>
	public const int CHALLENGE_REWARD = 50;

	public enum AttackType
	{
		KILL,
		HIT,
		STOMP,
		Grab
	}

	/// <summary>
	/// POINTS_TARGET levels are cleared by score; ALIEN_KILLING levels count the enemies left.
	/// </summary>
	public enum LevelType
	{
		POINTS_TARGET,
		ALIEN_KILLING
	}

	public static LevelType currentLevelType = LevelType.POINTS_TARGET;
}
