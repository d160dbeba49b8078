/*
 * At scene start, asks MenuManager to show its first menu and sets the menu sounds.
 */
using UnityEngine;

public class SwitchScene : MonoBehaviour {

	// Use this for initialization
	void Start () { 
        SingeltonBase<MenuManager>.Instance.StartMenu();
        SingeltonBase<SoundManager>.Instance.setGameLevelSounds(GameManager.SoundState.MENUSOUND);
	}
}
