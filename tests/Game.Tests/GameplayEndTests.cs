/*
 * Drives the gameplay scene through the host's commands to check level completion, the rate
 * prompt, losing to super villains and the level skip, damage per level, the saved sound settings
 * and the pause menu. Save writes a save directory by opening a Game on it, changing UserPrefs and
 * saving, and the test then opens a fresh Game on that directory. Play and HudReady poll through
 * Until in 0.1 s steps until the HUD takes presses. WinLevel0 and Lose bring the level to its end
 * screens. Several tests reopen the same directory after disposing the first Game, to check what
 * was kept.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Score and win, take damage and lose, pause, rate the game.
public class GameplayEndTests
{
	// A save at level with the tutorial finished, and the unlock count, rated flag, coins and sound setting given.
	static string Save (int level, int coins = 0, int unlocked = 0, bool rated = false, bool sound = true)
	{
		// SaveAt sets the level, the finished tutorial and the coins; the Game opened on that
		// directory is where the other settings are changed, and it is disposed before the
		// directory is returned.
		string dir = Game.SaveAt (level, true, coins);
		using (new Game (dir)) {
			// With unlocked at 0, the unlock count stays as SaveAt wrote it; otherwise only the
			// first entry of the array is overwritten.
			if (unlocked > 0)
				UserPrefs.unlockLevelsArrays[0] = unlocked;
			UserPrefs.isRatesUS = rated;
			UserPrefs.isSound = sound;
			UserPrefs.Save ();
		}
		return dir;
	}

	/// <summary>
	/// Checks done before each 0.1 s wait, so a condition that already holds costs no game time;
	/// with the default 60 s it allows about 600 waits before failing with "timed out".
	/// </summary>
	static void Until (Game g, Func<bool> done, float seconds = 60)
	{
		for (float t = 0; !done (); t += 0.1f) {
			Assert.True (t < seconds, "timed out");
			g.Do ("wait 0.1");
		}
	}

	// Gameplay through the menus, until the HUD takes presses (the mission text typed out).
	static void Play (Game g)
	{
		g.ToPlayerSelection ();
		g.Do ("click btn_Play");
		// Play does not wait on the scene name; btn_pause showing among the buttons is the sign
		// that the mission text has finished and the HUD takes presses.
		HudReady (g);
	}

	static void HudReady (Game g)
	{
		Until (g, () => Program.ButtonNames ().Contains ("btn_pause"));
	}

	static string Popup ()
	{
		// Reads the points popup, for example "+40" right after the level 0 stomp and "" 1.8 s
		// later.
		return GameObject.Find ("txt_Points").GetComponent<Text> ().text;
	}

	static bool MusicMuted ()
	{
		return SoundManager.Instance.BackgroundSoundSource.mute;
	}

	static bool EffectsMuted ()
	{
		// True when every AudioSource on the SoundManager other than the music source is muted;
		// with no other sources, All gives true.
		return SoundManager.Instance.GetComponents<AudioSource> ().Where (a => a != SoundManager.Instance.BackgroundSoundSource).All (a => a.mute);
	}

	static bool TrafficPlays ()
	{
		// Sources without a clip are skipped, so only a playing clip named "Traffic" counts.
		return SoundManager.Instance.GetComponents<AudioSource> ().Any (a => a.clip != null && a.clip.name == "Traffic" && a.isPlaying);
	}

	// Level 0: one stomp scores 46 of the 40 needed; the level completes 7.7 s later.
	static void WinLevel0 (Game g)
	{
		// The 8 s wait covers the 7.7 s from the stomp to the complete screen.
		g.Do ("event SimpleStomp", "wait 8");
	}

	static void WinLevel0ThreeTimes (Game g)
	{
		// Two full wins with a retry after each, then HudReady so the next stomp lands on a live
		// HUD.
		Play (g);
		WinLevel0 (g);
		g.Do ("click btn_retry", "wait 2");
		HudReady (g);
		WinLevel0 (g);
		g.Do ("click btn_retry", "wait 2");
		HudReady (g);
		// The third win waits only 6 s: RATEUS is already up by then, and RatedPlayerIsNotAsked
		// waits 2 s more to reach LEVELCOMPLETE at 8 s.
		g.Do ("event SimpleStomp", "wait 6");
	}

	static void Lose (Game g)
	{
		// Waits up to 60 s for the LevelFail screen, then one more short step before its buttons
		// are used.
		Until (g, () => g["ui"] == "LevelFail");
		g.Do ("wait 0.1");
	}

	[Fact]
	public void ReachingTheTargetCompletesTheLevel ()
	{
		string dir = Save (0);
		using (Game g = new Game (dir)) {
			Play (g);
			g.Do ("event SimpleStomp");
			// The stomp scores 46, the popup shows "+40" and the prey counter stays at "0/40"
			// until the popup is gone.
			Assert.Equal ("46", g["points"]);
			Assert.Equal ("+40", Popup ());
			Assert.Equal ("0/40", g["prey"]);
			g.Do ("wait 1.8");
			Assert.Equal ("", Popup ());
			Assert.Equal ("40/40", g["prey"]);
			// After 1.8 s the counter and the points both read 40, the level's target.
			Assert.Equal ("40", g["points"]);
			Assert.Equal (0f, GameObject.FindWithTag ("Hud").GetComponent<CanvasGroup> ().alpha);
			Assert.Null (GameObject.FindWithTag ("Joystick"));
			Assert.False (GameObject.Find ("RockMan-SuperVillian").GetComponent<NPCSuperVillian> ().enabled);
			g.Do ("wait 1");
			// At 2.8 s after the stomp the camera rotation runs and the 50 coins are already
			// counted; the complete screen follows 5 s later.
			Assert.Equal ("CAMERAROTATION", g["state"]);
			Assert.Equal ("50", g["coins"]);
			g.Do ("wait 5");
			var s = g.State ();
			Assert.Equal ("LEVELCOMPLETE", s["state"]);
			Assert.Equal ("LevelComplete", s["ui"]);
			Assert.Equal ("2", s["unlockedLevels"]);
			Assert.Contains ("GA design event: Gameplay:LevelComplete:1", g.Log);
			// The complete screen leaves HornAlert.gamePaused set.
			Assert.True (HornAlert.gamePaused);
			g.NoErrors ();
		}
		// The unlock of level 2 is read back from a new Game on the same directory.
		using (Game again = new Game (dir))
			Assert.Equal ("2", again["unlockedLevels"]);
	}

	[Theory]
	[InlineData ("btnNext", "Gameplay", "1", "0/50")]
	[InlineData ("btn_retry", "Gameplay", "0", "0/40")]
	[InlineData ("btn_Home", "MenuScene", "0", "-")]
	public void LevelCompleteButtons (string button, string scene, string level, string prey)
	{
		// Rows: Next starts level 1, whose counter reads "0/50"; retry restarts level 0 at "0/40";
		// Home goes to the menu, where the counter reads "-"; all three leave the timescale at 1.
		using (Game g = new Game (Save (0))) {
			Play (g);
			WinLevel0 (g);
			g.Do ("click " + button, "wait 2");
			var s = g.State ();
			Assert.Equal (scene, s["scene"]);
			Assert.Equal (level, s["level"]);
			Assert.Equal (prey, s["prey"]);
			Assert.Equal ("1", s["timescale"]);
			g.NoErrors ();
		}
	}

	[Fact]
	public void NextAfterLevel3FinishesTheTutorial ()
	{
		using (Game g = new Game (Game.SaveAt (3, false))) {
			Play (g);
			g.Do ("event SimpleStomp", "event SpellAttack1", "event SpellAttack1AnimationEvent", "wait 8");
			// Completing level 3 alone leaves the tutorial unfinished; pressing Next is what
			// finishes it.
			Assert.Equal ("not finished", g["tutorial"]);
			g.Do ("click btnNext", "wait 1");
			Assert.Equal ("4", g["level"]);
			Assert.Equal ("finished", g["tutorial"]);
			g.NoErrors ();
		}
	}

	[Fact]
	public void Level23HidesNextAndUnlocksNothing ()
	{
		using (Game g = new Game (Save (23))) {
			Play (g);
			g.Do ("event SimpleStomp", "event SpellAttack1", "event SpellAttack1AnimationEvent", "wait 8");
			Assert.Equal ("LevelComplete", g["ui"]);
			// Winning the last level gives an unlock count of 24, and Next is neither usable nor
			// drawn.
			Assert.Equal ("24", g["unlockedLevels"]);
			Button next = GameObject.Find ("btnNext").GetComponent<Button> ();
			Assert.False (next.interactable);
			Assert.False (next.GetComponent<Image> ().enabled);
			// The event number is the level index plus one, as level 0 logs ":1" and level 10 logs
			// ":11".
			Assert.Contains ("GA design event: Gameplay:LevelComplete:24", g.Log);
			g.NoErrors ();
		}
	}

	// A missile hitting the traffic car scores "TrafficCar" by the level's tier and untags it.
	[Theory]
	[InlineData (5, 10)]
	[InlineData (13, 15)]
	[InlineData (14, 25)]
	public void ScoresByTheTierOfTheLevel (int level, int points)
	{
		using (Game g = new Game (Save (level))) {
			Play (g);
			// "touch" makes the fired missile clone meet the traffic car; rows give 10 points at
			// level 5, 15 at level 13 and 25 at level 14.
			g.Do ("click btn_MissleFire", "touch MissleFire(Clone) TrafficCar");
			Assert.Equal (points.ToString (), g["points"]);
			Assert.Equal ("Untagged", GameObject.Find ("TrafficCar").tag);
			Assert.Equal ("+" + points, Popup ());
			g.Do ("wait 1.8");
			// Once the popup is gone the counter shows the points over Constants.LevelTargetPoints
			// for that level.
			Assert.Equal (points + "/" + Constants.LevelTargetPoints[level], g["prey"]);
			g.NoErrors ();
		}
	}

	// Every third win asks RATEUS first; only the newest level unlocks the next.
	[Fact]
	public void ThirdWinAsksToRateTheGame ()
	{
		string dir = Save (0);
		using (Game g = new Game (dir)) {
			WinLevel0ThreeTimes (g);
			var s = g.State ();
			Assert.Equal ("RATEUS", s["state"]);
			Assert.Equal ("RateUsConfirmation", s["ui"]);
			// Three wins of level 0 give 150 coins, 50 each, yet the unlock count stays at 2.
			Assert.Equal ("2", s["unlockedLevels"]);
			Assert.Equal ("150", s["coins"]);
			Assert.True (MusicMuted ());
			Assert.True (HornAlert.gamePaused);
			// btn_No marks the game rated and returns to the complete screen; the flag is read
			// back from a fresh Game below.
			g.Do ("click btn_No", "wait 1");
			s = g.State ();
			Assert.Equal ("true", s["rated"]);
			Assert.Equal ("LEVELCOMPLETE", s["state"]);
			Assert.Equal ("LevelComplete", s["ui"]);
			g.NoErrors ();
		}
		using (Game again = new Game (dir))
			Assert.Equal ("true", again["rated"]);
	}

	[Fact]
	public void RatedPlayerIsNotAsked ()
	{
		using (Game g = new Game (Save (0, rated: true))) {
			WinLevel0ThreeTimes (g);
			g.Do ("wait 2");
			Assert.Equal ("LEVELCOMPLETE", g["state"]);
			Assert.Equal ("LevelComplete", g["ui"]);
			g.NoErrors ();
		}
	}

	[Theory]
	[InlineData ("btn_Star4", "true", "LEVELCOMPLETE", false)]
	[InlineData ("btn_Rate3", "true", "LEVELCOMPLETE", true)]
	[InlineData ("btn_Never", "true", "LEVELCOMPLETE", false)]
	[InlineData ("btn_Later", "false", "LEVELCOMPLETE", false)]
	public void RateUsButtons (string button, string rated, string state, bool sound)
	{
		using (Game g = new Game (Save (0, sound: sound))) {
			WinLevel0ThreeTimes (g);
			g.Do ("click btn_Yes");
			Assert.Equal ("LevelRateUs", g["ui"]);
			g.Do ("click " + button);
			// The star count is the last character of the button name, so btn_Star4 gives 4,
			// btn_Rate3 gives 3, and btn_Never and btn_Later give 0.
			int stars = button.Contains ("Star") || button.Contains ("Rate") ? button.Last () - '0' : 0;
			for (int i = 1; i <= 5; i++) {
				// Star buttons switch on toggles Image1 to Image4 and leave Image5 off; Rate
				// buttons show filled stars up to 3 and empty ones from 4.
				if (button.Contains ("Star"))
					Assert.Equal (i <= stars, GameObject.Find ("StarsPanel").transform.Find ("Image" + i).GetComponent<Toggle> ().isOn);
				if (button.Contains ("Rate")) {
					Assert.Equal (i <= stars, GameObject.Find ("FilledStars/Image" + i) != null);
					Assert.Equal (i > stars, GameObject.Find ("EmptyStars/Image" + i) != null);
				}
			}
			g.Do ("wait 1");
			// With sound on, level complete mutes the music for its own sound.
			Assert.Equal (sound, MusicMuted ());
			var s = g.State ();
			// btn_Later is the only row that leaves the game unrated.
			Assert.Equal (rated, s["rated"]);
			Assert.Equal (state, s["state"]);
			Assert.Equal (state == "LEVELCOMPLETE" ? "LevelComplete" : "", s["ui"]);
			// The store page opens only for a choice with at least one star.
			Assert.Equal (stars > 0, g.Log.Contains ("Open URL: market://details?id=com.bralaria.quarinex.robotcitybattle"));
			g.NoErrors ();
		}
	}

	[Fact]
	public void SuperVillainsKillThePlayerAndSkipCostsCoins ()
	{
		string dir = Save (10, 250);
		using (Game g = new Game (dir)) {
			Play (g);
			// A health below "1" shows the first hit has landed, and with it the enemy health bar
			// appears.
			Until (g, () => g["health"] != "1");
			Assert.NotNull (GameObject.Find ("bar_EnemyHealth"));
			// The hit that empties the player's health ends the level.
			Until (g, () => GameObject.Find ("Player").GetComponent<HealthController> ().health <= 0);
			// At zero health the camera rotation runs first; the fail screen follows.
			Assert.Equal ("CAMERAROTATION", g["state"]);
			Lose (g);
			Assert.Equal ("LEVELFAIL", g["state"]);
			Assert.Contains ("GA design event: Gameplay:LevelFail:11", g.Log);
			Assert.True (MusicMuted ());
			Assert.Null (GameObject.FindWithTag ("Hud"));
			Assert.Null (GameObject.FindWithTag ("Joystick"));
			g.Do ("click btn_Skip");
			Assert.Equal ("LevelSkip", g["ui"]);
			g.Do ("click btn_Yes");
			var s = g.State ();
			Assert.Equal ("12", s["unlockedLevels"]);
			// Confirming the skip costs 200 coins, 250 down to 50, and unlocks level 12.
			Assert.Equal ("50", s["coins"]);
			g.NoErrors ();
		}
		using (Game again = new Game (dir)) {
			Assert.Equal ("12", again["unlockedLevels"]);
			Assert.Equal ("50", again["coins"]);
		}
	}

	[Theory]
	[InlineData ("btn_Home", 11, 0, "MAINMENU", "10")]
	[InlineData ("btn_Retry", 11, 0, "GAMEPLAY", "10")]
	[InlineData ("btn_Skip", 12, 0, "GAMEPLAY", "11")]
	[InlineData ("btn_Skip", 11, 200, "LEVELSKIP", "10")]
	[InlineData ("btn_Skip", 11, 199, "OUTOFCOINS", "10")]
	public void LevelFailButtons (string button, int unlocked, int coins, string state, string level)
	{
		// Rows: Retry and Home keep level 10; Skip with 12 levels unlocked goes straight to level
		// 11 at no cost; with 11 unlocked, 200 coins open the skip offer and 199 open the
		// out-of-coins popup. Coins and unlock count stay as saved in every row.
		using (Game g = new Game (Save (10, coins, unlocked))) {
			Play (g);
			Lose (g);
			g.Do ("click " + button, "wait 2");
			var s = g.State ();
			Assert.Equal (state, s["state"]);
			Assert.Equal (level, s["level"]);
			Assert.Equal (unlocked.ToString (), s["unlockedLevels"]);
			Assert.Equal (coins.ToString (), s["coins"]);
			g.NoErrors ();
		}
	}

	// The first hit of a super villain: 1 of 20 health up to level 3, 2 up to level 9, then 4.
	// Level 13 spawns none: the player walks to the scene's own villain.
	[Theory]
	[InlineData (2, "0.95")]
	[InlineData (4, "0.9")]
	[InlineData (13, "0.8")]
	public void HealthLostPerHitByLevel (int level, string health)
	{
		using (Game g = new Game (Save (level))) {
			Play (g);
			if (level == 13)
				g.Do ("joystick 0 1");
			Until (g, () => g["health"] != "1");
			Assert.Equal (health, g["health"]);
			g.NoErrors ();
		}
	}

	// Sound off, music on: the level starts with the effects muted and the music heard.
	[Fact]
	public void LevelStartAppliesTheSavedSoundSettings ()
	{
		using (Game g = new Game (Save (0, sound: false))) {
			Play (g);
			Assert.True (EffectsMuted ());
			Assert.False (MusicMuted ());
			g.NoErrors ();
		}
	}

	[Fact]
	public void PauseMenu ()
	{
		using (Game g = new Game (Save (0))) {
			Play (g);
			// Pausing stops time at timescale 0 and mutes the music and the effects.
			g.Do ("click btn_pause");
			var s = g.State ();
			Assert.Equal ("PAUSEMENU", s["state"]);
			Assert.Equal ("0", s["timescale"]);
			Assert.Equal ("PauseMenu", s["ui"]);
			Assert.True (MusicMuted () && EffectsMuted ());
			foreach (string close in new[] { "btn_Resume", "btn_Cancel" }) {
				// The first pass closes the menu with Resume, so the pause menu has to be opened
				// again before Cancel is tried.
				if (close == "btn_Cancel")
					g.Do ("click btn_pause");
				g.Do ("click " + close);
				s = g.State ();
				Assert.Equal ("GAMEPLAY", s["state"]);
				Assert.Equal ("1", s["timescale"]);
				Assert.Equal ("", s["ui"]);
				Assert.False (MusicMuted () || EffectsMuted ());
				Assert.True (TrafficPlays ());
			}
			g.Do ("click btn_pause", "click btn_Restart", "wait 2");
			// Two loads of Gameplay are logged, one from Play and one from Restart.
			Assert.Equal (2, g.Log.Count (l => l == "Load scene: Gameplay"));
			Assert.Equal ("GAMEPLAY", g["state"]);
			HudReady (g);
			// Home from the pause menu returns to the main menu with the timescale back at 1.
			g.Do ("click btn_pause", "click btn_Home", "wait 1");
			s = g.State ();
			Assert.Equal ("MenuScene", s["scene"]);
			Assert.Equal ("MAINMENU", s["state"]);
			Assert.Equal ("1", s["timescale"]);
			g.NoErrors ();
		}
	}
}
