/*
 * Forwards player sound requests to the GameManager singleton as sound states. The roar and thud
 * variants play only while the game state is PLAYERSELECTIONMENU, whereas RoarSound,
 * PlayAttackSound and PlayEatSound play in any state.
 */
using UnityEngine;

public class MenuPlayerSound : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void PlayAttackSound ()
	{
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.PLAYERATTACKSOUND);
	}

	void PlayEatSound ()
	{
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.PLAYEREATSOUND);
	}

	public void RoarSound ()
	{
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.LAUGH_SOUND);
	}

	/// <summary>
	/// Empty, so calling it has no effect.
	/// </summary>
	public void playFightIdleEffect()
	{
		
	}
	public void playRoarSound ()
	{
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState ().Equals(GameManager.GameState.PLAYERSELECTIONMENU)) {
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.LAUGH_SOUND);
		}
	}

	public void playThudSound ()
	{
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState ().Equals(GameManager.GameState.PLAYERSELECTIONMENU)) {
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.THUDSOUND);
		}
	}
}
