using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows the ads through Unity Ads: an interstitial at a level's end (none for players who bought
/// no-ads), then the level end popup, and rewarded videos that pay out through RewardManager.
/// </summary>
public class AdsManager : SingeltonBase<AdsManager>
{
	const string gameId = "1000000";
	const string interstitialPlacement = "video";
	const string rewardedPlacement = "rewardedVideo";

	/// <summary>
	/// Starts the ad service so the ads are ready by the time they are shown.
	/// </summary>
	public void RequestForAd()
	{
		if (!Advertisement.isInitialized)
			Advertisement.Initialize(gameId, false);
	}

	/// <summary>
	/// An interstitial between levels, unless the player bought no-ads.
	/// </summary>
	public void ShowAdOnLevelEnd()
	{
		if (UserPrefs.isIgnoreAds)
			return;
		RequestForAd();
		if (Advertisement.IsReady(interstitialPlacement))
			Advertisement.Show(interstitialPlacement);
	}

	/// <summary>
	/// Reached through GameManager's LEVELCOMPLETE state: the level end ad, then the level
	/// complete popup.
	/// </summary>
	public void ShowLevelEndOrCategoryAd()
	{
		ShowAdOnLevelEnd();
		if (GameObject.FindWithTag("LevelComplete") == null)
			Instantiate(Resources.Load("uGUIMenus/LevelComplete"));
	}

	/// <summary>
	/// Called when the level is lost. The state becomes LEVELFAIL first, whose menu switch calls
	/// back here; then the level end ad and the level fail popup, once.
	/// </summary>
	public void ShowLevelEndOrCategoryAdOnFail()
	{
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() != GameManager.GameState.LEVELFAIL)
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.LEVELFAIL);
			return;
		}
		ShowAdOnLevelEnd();
		if (GameObject.FindWithTag("LevelFail") == null)
			Instantiate(Resources.Load("uGUIMenus/LevelFail"));
	}

	/// <summary>
	/// A rewarded video; when it is watched to the end, RewardManager pays what
	/// Variables.videoAdRewardType names.
	/// </summary>
	public void ShowRewardedVideo()
	{
		RequestForAd();
		if (!Advertisement.IsReady(rewardedPlacement))
		{
			Debug.Log("Rewarded video not ready");
			return;
		}
		ShowOptions options = new ShowOptions();
		options.resultCallback = OnRewardedVideoResult;
		Advertisement.Show(rewardedPlacement, options);
	}

	void OnRewardedVideoResult(ShowResult result)
	{
		if (result != ShowResult.Finished)
		{
			Debug.Log("Rewarded video " + result + ": no reward");
			return;
		}
		RewardManager rewardManager = SingletonForScripts<RewardManager>.Instance;
		if (rewardManager == null)
		{
			Debug.LogWarning("No RewardManager in this scene: no reward");
			return;
		}
		switch (Variables.videoAdRewardType)
		{
			case Variables.VideoAdReward.FREE_COINS:
				rewardManager.CoinsRewardOnAd();
				break;
			case Variables.VideoAdReward.PLAYER_UNLOCK:
				rewardManager.PlayerUnlockAd();
				break;
			case Variables.VideoAdReward.LEVEL_UNLOCK:
				rewardManager.AdBasedUnlockLevel();
				break;
		}
	}
}
