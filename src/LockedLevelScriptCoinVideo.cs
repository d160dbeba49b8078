/*
 * Button handlers for the locked-level popup. Cancel returns to level selection, and the video
 * buttons record the pending reward type before asking AdsManager for a rewarded video. The coin
 * button buys one more level unlock for 200 coins. Handlers that close the popup find it by its
 * LockedLevelScriptCoinVideo tag.
 */
using UnityEngine;
using UnityEngine.UI;

public class LockedLevelScriptCoinVideo : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void OnBtnCancel ()
	{	
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSELECTIONMENU);
		Destroy (GameObject.FindGameObjectWithTag ("LockedLevelScriptCoinVideo"));
	}

		public void OnBtnVideo ()
	{	
			// The reward type goes into shared Variables state rather than into ShowRewardedVideo,
			// so it must be set before that call.
			Variables.videoAdRewardType = Variables.VideoAdReward.LEVEL_UNLOCK;
			SingeltonBase<AdsManager>.Instance.ShowRewardedVideo ();
	}
		public void OnTextureBtnVideo ()
	{	
			Variables.videoAdRewardType = Variables.VideoAdReward.PLAYER_UNLOCK;
			SingeltonBase<AdsManager>.Instance.ShowRewardedVideo ();
			Destroy (GameObject.FindGameObjectWithTag ("LockedLevelScriptCoinVideo"));
		
	}

	public void onBtnCoin ()
	{
		// With at least 200 coins: log the spend, raise the unlock count of the current episode
		// (counted from 1), deduct, save and rebuild level selection; otherwise switch to the
		// out-of-coins state.
		if (UserPrefs.totalCoins >= 200) {
			SingeltonBase<GAManager>.Instance.LogResourceEvent (true, "Coin", 200, "Coin", "Coin");
			UserPrefs.unlockLevelsArrays [UserPrefs.currentEpisode - 1]++;
			SingeltonBase<GameManager>.Instance.SubtractCoins (200);
			UserPrefs.Save ();
			Destroy (GameObject.FindGameObjectWithTag ("LevelSelectionMenu"));
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSELECTIONMENU);
			
			if (GameObject.FindGameObjectWithTag ("LevelFail"))
				Destroy (GameObject.FindGameObjectWithTag ("LevelFail"));
			
           	Destroy (GameObject.FindGameObjectWithTag ("LockedLevelScriptCoinVideo"));
			SingeltonBase<MenuManager>.Instance.StartMenu ();
		} else {

			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.OUTOFCOINS);
		}
	}
}
