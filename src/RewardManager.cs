using UnityEngine;

public class RewardManager : SingletonForScripts<RewardManager> {

	public void AdBasedUnlockLevel(){
		UserPrefs.unlockLevelsArrays [UserPrefs.currentEpisode - 1] = UserPrefs.unlockLevelsArrays [UserPrefs.currentEpisode - 1] + 1;

		UserPrefs.Save ();

		if(GameObject.FindWithTag("LevelSelectionMenu")){
			Destroy (GameObject.FindWithTag("LevelSelectionMenu"));
		}
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSELECTIONMENU);
		Destroy (GameObject.FindGameObjectWithTag ("LockedLevelScriptCoinVideo"));
		SingeltonBase<MenuManager>.Instance.StartMenu ();
	}

	public void CurrencyBasedUnlockLevel(){
		UserPrefs.unlockLevelsArrays [UserPrefs.currentEpisode - 1] = UserPrefs.unlockLevelsArrays [UserPrefs.currentEpisode - 1] + 1;
		SingeltonBase<GameManager>.Instance.SubtractCoins (200);

		UserPrefs.Save ();

		if(GameObject.FindWithTag("LevelSelectionMenu")){
			Destroy (GameObject.FindWithTag("LevelSelectionMenu"));
		}
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSELECTIONMENU);
		SingeltonBase<MenuManager>.Instance.StartMenu ();
	}
	public void CoinsRewardOnAd(){
#if !UNITY_IOS
		SingeltonBase<GAManager>.Instance.LogResourceEvent (false, "Coin", 200, "Coin", "Coin");
		#endif
		SingeltonBase<GameManager>.Instance.AddCoins (200);
		UserPrefs.Save ();


		if(GameObject.FindWithTag("PlayerSelectionMenu")){
			Destroy(GameObject.FindWithTag("PlayerSelectionMenu"));
			SingeltonBase<GameManager>.Instance.currentGameState = GameManager.GameState.PLAYERSELECTIONMENU;
		}
		SingeltonBase<MenuManager>.Instance.StartMenu ();
		Debug.Log ("Command for Coin is rewarding");
	}


	public void PlayerUnlockAd(){

		if(GameObject.FindWithTag("PlayerSelectionMenu")){
			GameObject.FindWithTag("PlayerSelectionMenu").GetComponent<PlayerBuyController> ().unlockPlayerOnAdSuccess ();
		}

	}
}
