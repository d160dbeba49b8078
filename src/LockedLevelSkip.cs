/*
 * Confirmation handlers for skipping a locked level: yes unlocks one more level in the current
 * episode, deducts 200 coins, saves, and rebuilds the level selection menu.
 */
using UnityEngine;
using UnityEngine.UI;
public class LockedLevelSkip : MonoBehaviour
{
		public void OnBtnCancel ()
		{	
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSELECTIONMENU);
		}
	
		public void onBtnYes ()
		{	
				// Episodes are counted from 1, hence the minus one when indexing.
				UserPrefs.unlockLevelsArrays [UserPrefs.currentEpisode - 1]++;
				SingeltonBase<GameManager>.Instance.SubtractCoins (200);
				UserPrefs.Save ();
				Destroy (GameObject.FindGameObjectWithTag ("LevelSelectionMenu"));
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSELECTIONMENU);
				SingeltonBase<MenuManager>.Instance.StartMenu ();
		return;
		}
}
