using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The menu scene driven through the host's commands, and the rules it rests on (saved settings and choices across a
// restart, the 200-coin check, locked and unlocked players, the rewarded video's reward types).
public class MenuTests
{
	static T Get<T> (string name) where T : Component { return GameObject.Find (name).GetComponent<T> (); }
	static string Sprite (string name) { return Get<Image> (name).sprite.name; }
	static string Label (string name) { return Get<Text> (name).text; }
	static bool Usable (string button) { return Get<Button> (button).IsInteractable (); }
	static PlayerChoiceHandler Choice { get { return GameObject.FindWithTag ("PlayerSelectionMenu").GetComponent<PlayerChoiceHandler> (); } }

	// The first scene opens the main menu with the menu music.
	[Fact]
	public void FirstSceneOpensTheMainMenu ()
	{
		using (Game g = new Game ()) {
			var s = g.State ();
			Assert.Equal ("MenuScene", s["scene"]);
			Assert.Equal ("MAINMENU", s["state"]);
			Assert.Equal ("MainMenu", s["ui"]);
			Assert.Equal ("on", s["sound"]);
			Assert.Equal ("on", s["music"]);
			Assert.Contains ("Play clip: MenuMusic", g.Log);
			g.NoErrors ();
		}
	}

	// Each toggle flips its setting, its icon and its mute, saved; cancel returns to the main menu.
	[Fact]
	public void SettingsToggleSoundAndMusicAndClose ()
	{
		using (Game g = new Game ()) {
			g.Do ("click btn_Settings");
			Assert.Equal ("LEVELSETTINGS", g["state"]);
			Assert.Contains ("GA design event: MainMenu:Settings", g.Log);
			Assert.Equal ("Sound", Sprite ("SoundToggle"));

			g.Do ("click SoundToggle");
			Assert.Equal ("off", g["sound"]);
			Assert.Equal ("Sound-p", Sprite ("SoundToggle"));
			// Effects are muted: the next click sound is not heard.
			Assert.DoesNotContain ("Play clip: BUTTONCLICKSOUND", g.Do ("click MusicToggle"));
			Assert.Equal ("off", g["music"]);
			Assert.Equal ("Music-p", Sprite ("MusicToggle"));
			Assert.True (SoundManager.Instance.BackgroundSoundSource.mute);

			g.Do ("click SoundToggle", "click MusicToggle");
			Assert.Equal ("on", g["sound"]);
			Assert.Equal ("Sound", Sprite ("SoundToggle"));
			Assert.Equal ("Music", Sprite ("MusicToggle"));
			Assert.False (SoundManager.Instance.BackgroundSoundSource.mute);

			g.Do ("click btn_Cancel");
			Assert.Equal ("MAINMENU", g["state"]);
			Assert.Equal ("MainMenu", g["ui"]);
			g.NoErrors ();
		}
	}

	// Switched-off settings are in force after a restart: no menu music, the settings show the "-p" icons.
	[Fact]
	public void SavedSettingsSurviveARestart ()
	{
		string dir;
		using (Game g = new Game ()) {
			g.Do ("click btn_Settings", "click SoundToggle", "click MusicToggle", "click btn_Cancel");
			dir = g.SaveDir;
		}
		using (Game g = new Game (dir)) {
			Assert.Equal ("off", g["sound"]);
			Assert.Equal ("off", g["music"]);
			Assert.DoesNotContain ("Play clip: MenuMusic", g.Log);
			g.Do ("click btn_Settings");
			Assert.Equal ("Sound-p", Sprite ("SoundToggle"));
			Assert.Equal ("Music-p", Sprite ("MusicToggle"));
			g.NoErrors ();
		}
	}

	// Share slides the links out and back; the links open their addresses; more games opens its popup.
	[Fact]
	public void ShareLinksAndMoreGames ()
	{
		using (Game g = new Game ()) {
			g.Do ("click ShareButton", "wait 1");
			Assert.True (Get<ITweenMagic> ("btn_Facebook").IsForward);
			Assert.True (Get<ITweenMagic> ("btn_Twitter").IsForward);
			g.Do ("click ShareButton", "wait 1");
			Assert.False (Get<ITweenMagic> ("ConnectLine").IsForward);

			g.Do ("click btn_Facebook", "click btn_Twitter", "click btn_MoreGames");
			Assert.Contains ("Open URL: https://www.facebook.com/ExampleGamesStudio/", g.Log);
			Assert.Contains ("Open URL: https://twitter.com/ExampleGamesStudio", g.Log);
			Assert.Equal ("MainMenu, MoreGamesPopUp", g["ui"]);
			g.NoErrors ();
		}
	}

	// The main menu stays under the fade and is replaced by the player selection once it has darkened.
	[Fact]
	public void PlaySwitchesToPlayerSelectionAfterTheFade ()
	{
		using (Game g = new Game ()) {
			g.Do ("click btn_PlayMM", "wait " + (Variables.fadding_time - 0.1f).ToString (System.Globalization.CultureInfo.InvariantCulture));
			Assert.Equal ("MAINMENU", g["state"]);
			Assert.True (Get<CanvasGroup> ("FaddingMenu").alpha > 0.5f);
			Assert.Contains ("GA design event: MainMenu:Play", g.Log);
			g.Do ("wait 0.2");
			Assert.Equal ("VEHICLESELECTIONMENU", g["state"]);
			Assert.Equal ("PlayerSelectionMenu", g["ui"]);
			g.NoErrors ();
		}
	}

	// The saved coins show; an unlocked choice is current, saved, highlighted, textured and playable; back
	// and store leave the menu.
	[Fact]
	public void ChooseAnUnlockedPlayerThenStoreAndBack ()
	{
		using (Game g = new Game (Game.SaveAt (0, true, 350))) {
			g.ToPlayerSelection ();
			Assert.Equal ("350", Label ("lbl_Coins"));
			Assert.Equal ("Selected0", Sprite ("btn_Player0"));
			g.Do ("click btn_Player0");
			Assert.Equal ("PlayerTexture0", Choice.playerMaterial.mainTexture.name);
			Assert.Equal ("GunTexture0", Choice.GunMaterial.mainTexture.name);
			Assert.True (Usable ("btn_Play"));

			g.Do ("click btn_Store");
			Assert.Equal ("STORE", g["state"]);
			Assert.Equal ("StoreMenu", g["ui"]);
			Assert.Contains ("GA design event: Store:Open", g.Log);
			g.Do ("click btn_Back", "click btn_Back", "wait 1");
			Assert.Equal ("MAINMENU", g["state"]);
			Assert.Equal ("MainMenu", g["ui"]);
			g.NoErrors ();
		}
	}

	// A locked player is previewed only: Play does nothing, the video offer opens, nothing is saved; choosing
	// an unlocked one again closes the offer and makes Play usable; Back takes the offer away with the menu.
	[Fact]
	public void ALockedPlayerIsPreviewedNotPlayable ()
	{
		string dir;
		using (Game g = new Game ()) {
			g.ToPlayerSelection ();
			g.Do ("click btn_Player1");
			Assert.Equal ("1", g["currentPlayer"]);
			Assert.Equal ("Selected1", Sprite ("btn_Player1"));
			Assert.Equal ("UnSelected0", Sprite ("btn_Player0"));
			Assert.Equal ("PlayerTexture1", Choice.playerMaterial.mainTexture.name);
			Assert.Equal ("PlayerSelectionMenu, LockedTextureVideo", g["ui"]);
			Assert.False (Usable ("btn_Play"));
			Assert.Contains ("click: btn_Play is not interactable", g.Do ("click btn_Play"));
			Assert.Equal ("MenuScene", g["scene"]);

			g.Do ("click btn_Player0");
			Assert.Equal ("PlayerSelectionMenu", g["ui"]);
			Assert.True (Usable ("btn_Play"));
			g.Do ("click btn_Player3", "click btn_Back", "wait 1");
			Assert.Equal ("MainMenu", g["ui"]);
			dir = g.SaveDir;
			g.NoErrors ();
		}
		// The locked previews were not saved.
		using (Game g = new Game (dir))
			Assert.Equal ("0", g["currentPlayer"]);
	}

	// Free coins pay 200, saved, and the reopened menu shows the new total.
	[Fact]
	public void FreeCoinsVideoAdds200 ()
	{
		string dir;
		using (Game g = new Game (Game.SaveAt (0, true, 50))) {
			g.ToPlayerSelection ();
			g.Do ("click btn_FreeCoins");
			Assert.Equal ("250", g["coins"]);
			Assert.Equal ("PLAYERSELECTIONMENU", g["state"]);
			Assert.Equal ("PlayerSelectionMenu", g["ui"]);
			Assert.Equal ("250", Label ("lbl_Coins"));
			dir = g.SaveDir;
			g.NoErrors ();
		}
		using (Game g = new Game (dir))
			Assert.Equal ("250", g["coins"]);
	}

	// The video unlocks, saves and selects the previewed player; after a restart the
	// same player is the one checked (lock hidden, Play usable) and drawn.
	[Fact]
	public void PlayerUnlockVideoUnlocksTheChosenPlayer ()
	{
		string dir;
		using (Game g = new Game ()) {
			g.ToPlayerSelection ();
			g.Do ("click btn_Player2", "click btn_Video");
			var s = g.State ();
			Assert.Equal ("0,2", s["unlockedPlayers"]);
			Assert.Equal ("2", s["currentPlayer"]);
			Assert.Equal ("PlayerSelectionMenu", s["ui"]);
			Assert.True (Usable ("btn_Play"));
			Assert.Equal ("Selected2", Sprite ("btn_Player2"));
			dir = g.SaveDir;
			g.NoErrors ();
		}
		using (Game g = new Game (dir)) {
			Assert.Equal ("Player2", Get<SkinnedMeshRenderer> ("SelectionPlayer").sharedMaterial.name);
			g.ToPlayerSelection ();
			Assert.Equal ("2", g["currentPlayer"]);
			Assert.Equal (0f, GameObject.FindWithTag ("lock_SelectionMenu").GetComponent<CanvasGroup> ().alpha);
			Assert.False (GameObject.Find ("btn_Player2").transform.Find ("Lock").gameObject.activeSelf);
			Assert.True (Usable ("btn_Play"));
			g.NoErrors ();
		}
	}

	// From a locked level, the video unlocks one more level, saved, and reopens the level selection.
	[Fact]
	public void LevelUnlockVideoUnlocksTheNextLevel ()
	{
		using (Game g = new Game ()) {
			g.ToPlayerSelection ();
			g.Do ("click btn_Levels", "click btn_Level3");
			Assert.Equal ("LOCKEDLEVELUNLOCK", g["state"]);
			g.Do ("click btn_Video");
			var s = g.State ();
			Assert.Equal ("2", s["unlockedLevels"]);
			Assert.Equal ("LEVELSELECTIONMENU", s["state"]);
			Assert.Equal ("LevelSelectionMenu", s["ui"]);
			Assert.False (GameObject.Find ("btn_Level2").transform.Find ("Lock").gameObject.activeSelf);
			Assert.True (GameObject.Find ("btn_Level3").transform.Find ("Lock").gameObject.activeSelf);
			Assert.Equal (2, PlayerPrefs.GetInt ("unlockLevels0"));
			g.NoErrors ();
		}
	}

	// 200 coins buy the next level; 199 open the out-of-coins popup, whose cancel closes both popups.
	[Theory]
	[InlineData (200, "LEVELSELECTIONMENU", "0", "2")]
	[InlineData (199, "OUTOFCOINS", "199", "1")]
	public void CoinUnlockNeeds200Coins (int coins, string state, string coinsLeft, string unlocked)
	{
		using (Game g = new Game (Game.SaveAt (0, true, coins))) {
			g.ToPlayerSelection ();
			g.Do ("click btn_Levels", "click btn_Level2", "click btn_Coin");
			var s = g.State ();
			Assert.Equal (state, s["state"]);
			Assert.Equal (coinsLeft, s["coins"]);
			Assert.Equal (unlocked, s["unlockedLevels"]);
			Assert.Equal (int.Parse (coinsLeft), PlayerPrefs.GetInt ("totalCoins"));
			if (coins >= 200)
				Assert.Equal ("LevelSelectionMenu", s["ui"]);
			else {
				Assert.Equal ("LevelSelectionMenu, LockedLevelSkipCoinVideo, LevelOutOfCoins", s["ui"]);
				g.Do ("click btn_Cancel");
				Assert.Equal ("LEVELSELECTIONMENU", g["state"]);
				Assert.Equal ("LevelSelectionMenu", g["ui"]);
			}
			g.NoErrors ();
		}
	}

	// Play logs its event, shows the loading progress moving, then starts the saved level.
	[Fact]
	public void PlayLoadsTheSavedLevel ()
	{
		using (Game g = new Game (Game.SaveAt (4))) {
			g.ToPlayerSelection ();
			g.Do ("click btn_Play");
			Assert.Contains ("GA design event: PlayerSelection:Play", g.Log);
			Assert.Equal ("LOADING", g["state"]);
			Assert.Contains ("Loading", g["ui"]);
			string label = Label ("lbl_Loading");
			float bar = Get<Image> ("bar_Loading").fillAmount;
			g.Do ("wait 0.04");
			Assert.NotEqual (label, Label ("lbl_Loading"));
			Assert.True (Get<Image> ("bar_Loading").fillAmount > bar);
			g.Do ("wait 2");
			var s = g.State ();
			Assert.Equal ("Gameplay", s["scene"]);
			Assert.Equal ("GAMEPLAY", s["state"]);
			Assert.Equal ("4", s["level"]);
			g.NoErrors ();
		}
	}
}
