using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Level start, move, shift form, attack, and the rules they rest on.
public class GameplayControlTests
{
	static Game At (int level, bool tutorialFinished = true)
	{
		return new Game (Game.SaveAt (level, tutorialFinished));
	}

	// Through the menus until the Gameplay scene is loaded, frame by frame.
	static void Load (Game g)
	{
		g.ToPlayerSelection ();
		g.Do ("click btn_Play");
		for (int i = 0; i < 300 && g["scene"] != "Gameplay"; i++)
			g.Do ("wait 0.02");
		g.Do ("wait 0.02");
	}

	static GameObject Find (string name) { return GameObject.Find (name); }
	static References R { get { return References.Instance; } }
	static Animator Robo { get { return R.RoboAnimator; } }
	static Vector3 Pos { get { return R.player.position; } }
	static TutorialManager.TutorialState Tutorial { get { return R._tutorialManager.currentTutorialState; } }
	static Image StompTimer { get { return R._eventHandlerHUD.stomp_attack_timer; } }

	static string[] Buttons (Game g)
	{
		return g.Do ("buttons").Single (l => l.StartsWith ("buttons: ")).Substring (9).Split (", ");
	}

	// Turns the player to face -x and walks it 48 units away from the scene's people and cars.
	static void GoAway (Game g)
	{
		g.Do ("joystick -1 0", "wait 1.365", "joystick 0 1", "wait 8", "joystick 0 0");
	}

	// ---------- the controls ----------

	[Fact]
	public void LevelStartTypesTheObjectiveThenShowsTheHudAndOpensTheFirstTutorial ()
	{
		using (Game g = new Game ()) {
			Load (g);
			EventHandlerHUD handler = UnityEngine.Object.FindObjectOfType<EventHandlerHUD> ();
			GameObject loading = handler.LoadingImage;
			CanvasGroup hud = handler.GetComponent<CanvasGroup> ();
			Assert.Equal ("0/40", g["prey"]);
			Assert.True (loading.activeSelf);
			g.Do ("wait 1.5");
			string typed = Find ("txt_Mission").GetComponent<Text> ().text;
			Assert.StartsWith (typed, " Be a fearless Dino \n and destroy everything!");
			Assert.InRange (typed.Length, 1, 20);
			Assert.Equal (0, hud.alpha);
			g.Do ("wait 1.2");
			Assert.True (loading.activeSelf);
			g.Do ("wait 0.4");
			Assert.False (loading.activeSelf);
			g.Do ("wait 4");
			Assert.Equal ("", g["ui"]);
			Assert.Equal (1, hud.alpha);
			Assert.True (hud.interactable && handler.Cursor.enabled && handler.BG.enabled);
			Assert.Contains ("GA design event: Gameplay:LevelStart:1", g.Log);
			Assert.Equal (TutorialManager.TutorialState.JOYSTICK_TUTORIAL, Tutorial);
			Assert.True (R._tutorialManager.popups[1].activeSelf);
			Assert.Equal (Find ("PlayerStartPositions").transform.GetChild (0).position, Pos);
			Assert.True (R._playerController.Robo.activeSelf && !R._playerController.Dino.activeSelf);
			g.NoErrors ();
		}
	}

	// The objective's skip button ends the typing at once: the HUD, the joystick and the tutorial panel show.
	[Fact]
	public void SkippingTheObjectiveShowsTheHudAtOnce ()
	{
		using (Game g = new Game ()) {
			Load (g);
			EventHandlerHUD handler = UnityEngine.Object.FindObjectOfType<EventHandlerHUD> ();
			CanvasGroup hud = handler.GetComponent<CanvasGroup> ();
			g.Do ("wait 1.5", "click btn_Skip");
			Assert.Null (Find ("txt_Mission"));
			Assert.Equal (1, hud.alpha);
			Assert.True (hud.interactable && handler.Cursor.enabled && handler.BG.enabled);
			Assert.Equal (1, R._tutorialManager.GetComponent<CanvasGroup> ().alpha);
			g.NoErrors ();
		}
	}

	[Fact]
	public void MoveGoesForwardBacksOffAndTurnsAndTheFirstPushEndsTheJoystickTutorial ()
	{
		using (Game g = new Game ()) {
			g.ToGameplay ();
			TrafficAI car = Find ("TrafficCar").GetComponent<TrafficAI> ();
			Assert.False (car.enabled);
			g.Do ("joystick 1 0", "wait 0.5");
			Assert.Equal (0, R.player.eulerAngles.y);
			g.Do ("joystick 0 1", "wait 0.98");
			Assert.Equal (6f, Pos.z, 1);
			Assert.Equal (1f, Robo.GetFloat ("motion"));
			Assert.Equal (TutorialManager.TutorialState.NONE, Tutorial);
			Assert.True (car.enabled && car.active);
			g.Do ("joystick 0 -1", "wait 0.98");
			Assert.Equal (3f, Pos.z, 1);
			Assert.Equal (-0.8f, Robo.GetFloat ("motion"));
			g.Do ("joystick 1 0", "wait 0.98");
			Assert.Equal (65f, R.player.eulerAngles.y, 0);
			Assert.Equal (0f, Robo.GetFloat ("motion"));
			g.NoErrors ();
		}
	}

	[Fact]
	public void ShiftFormShowsTheDinosaurSavesItAndSwapsTheControls ()
	{
		string save;
		using (Game g = At (4)) {
			g.ToGameplay ();
			g.Do ("click btn_Transform", "joystick 0 1", "wait 0.5");
			PlayerController pc = R._playerController;
			Assert.True (pc.shift.activeSelf && !pc.Robo.activeSelf && !pc.Dino.activeSelf);
			Assert.Equal (Vector3.zero, Pos);
			g.Do ("play ShiftToDino", "event shiftToRobo", "wait 0.5");
			Assert.True (pc.Dino.activeSelf && !pc.shift.activeSelf);
			Assert.True (Pos.z > 1);
			Assert.Equal ("false", g["robo"]);
			string[] buttons = Buttons (g);
			Assert.Contains ("btn_FireAttack", buttons);
			Assert.DoesNotContain ("btn_MissleFire", buttons);
			g.NoErrors ();
			save = g.SaveDir;
		}
		// The next level start restores the dinosaur with its controls, and its stomp scores.
		using (Game g = new Game (save)) {
			g.ToGameplay ();
			Assert.True (R._playerController.Dino.activeSelf && !R._playerController.Robo.activeSelf);
			Assert.Contains ("btn_TailAttack", Buttons (g));
			g.Do ("event SimpleStomp");
			Assert.NotEqual ("0", g["points"]);
			g.Do ("click btn_Transform", "play ShiftToRobo", "event shiftToDino");
			Assert.True (R._playerController.Robo.activeSelf);
			Assert.Equal ("true", g["robo"]);
			Assert.Contains ("btn_GunFire", Buttons (g));
			g.NoErrors ();
		}
	}

	[Fact]
	public void SimpleAttackKillsTheCivilianBesideThePlayerAndIdleReleasesThePlayer ()
	{
		using (Game g = At (1)) {
			g.ToGameplay ();
			GameObject human = Find ("Male Human");
			g.Do ("click btn_attack");
			int attack = Robo.GetInteger ("attack");
			Assert.InRange (attack, 2, 3);
			Assert.True (Variables.isAttack);
			g.Do ("play Attack" + attack, "event KillEnemy", "play Idle");
			Assert.Equal ("Untagged", human.tag);
			Assert.False (Variables.isAttack || R._playerController.isBusy);
			Assert.Equal (0, Robo.GetInteger ("attack"));
			g.Do ("wait 1.8");
			Assert.Equal (Variables.points + "/50", g["prey"]);
			Assert.True (Variables.points >= 8);
			g.NoErrors ();
		}
	}

	// ---------- rules the controls rest on ----------

	// The dinosaur's fire forgets its target after the hit: the next fire, with nothing in reach, harms nobody.
	[Fact]
	public void DinosaurFirePicksItsTargetAnewEachAttack ()
	{
		using (Game g = At (1)) {
			g.ToGameplay ();
			g.Do ("click btn_Transform", "event shiftToRobo");
			GoAway (g);
			EnemyHealthController robot = Find ("FiringRobot").GetComponent<EnemyHealthController> ();
			robot.transform.position = Pos + R.player.forward * 5;
			g.Do ("click btn_FireAttack", "event KillEnemy", "play Idle");
			Assert.Equal (50, robot.health);
			robot.transform.position = Pos + R.player.forward * 40;
			g.Do ("click btn_FireAttack", "event KillEnemy", "play Idle");
			Assert.Equal (50, robot.health);
			g.NoErrors ();
		}
	}

	// LevelConfigurationManager: the enemies of each level, spawned first in the tier's first region, never in its last.
	[Theory]
	[InlineData (0, "", 0, 0)]
	[InlineData (2, "FiringRobot 2, RockMan-SuperVillian 1", 1, 3)]
	[InlineData (7, "FiringRobot 2, RockMan-SuperVillian 2, Soldier 3", 2, 4)]
	[InlineData (17, "FiringRobot 4, RockMan-SuperVillian 5, Soldier 6", 3, 1)]
	[InlineData (21, "FiringRobot 5, PoliceCar 3, RockMan-SuperVillian 3, Soldier 7", 4, 2)]
	[InlineData (9, "FiringRobot 3, PoliceCar 1, RockMan-SuperVillian 2, Soldier 3, ThunderMan-SuperVillian 1", 2, 4)]
	public void LevelStartSpawnsTheLevelsEnemiesInItsTiersRegions (int level, string enemies, int first, int last)
	{
		using (Game g = At (level)) {
			Load (g);
			g.Do ("wait 0.1");
			List<GameObject> spawned = UnityEngine.Object.FindObjectsOfType<Transform> ()
				.Where (t => t.parent == null && t.name.EndsWith ("(Clone)")).Select (t => t.gameObject)
				.Where (o => new[] { "FiringRobot", "PoliceCar", "RockMan", "Soldier", "ThunderMan" }.Any (o.name.StartsWith)).ToList ();
			Assert.Equal (enemies, string.Join (", ", spawned.GroupBy (o => o.name.Replace ("(Clone)", ""))
				.OrderBy (k => k.Key).Select (k => k.Key + " " + k.Count ())));
			if (level == 0)
				return;
			LevelConfigurationManager lcm = R.GetComponent<LevelConfigurationManager> ();
			Transform[][] regions = { lcm.PointsRegion1, lcm.PointsRegion2, lcm.PointsRegion3, lcm.PointsRegion4 };
			Func<int, int> inRegion = r => spawned.Count (o => regions[r - 1].Any (p => Vector3.Distance (p.position, o.transform.position) < 1));
			Assert.True (inRegion (first) > 0);
			Assert.Equal (0, inRegion (last));
			g.NoErrors ();
		}
	}

	// Player.NavigatePlayer: the speed follows how far the stick is pushed.
	[Theory]
	[InlineData (0.3f, 4f)]
	[InlineData (0.6f, 5f)]
	public void MoveSpeedFollowsTheStick (float y, float speed)
	{
		using (Game g = At (1)) {
			g.ToGameplay ();
			g.Do (FormattableString.Invariant ($"joystick 0 {y}"), "wait 0.98");
			Assert.Equal (y * (y > 0 ? speed : -speed), Pos.z, 1);
			g.NoErrors ();
		}
	}

	// No move while busy (shifting), attacking, or once the target is reached (before the level ends).
	[Theory]
	[InlineData ("click btn_Transform")]
	[InlineData ("click btn_attack")]
	[InlineData ("click btn_Stomp", "play Stomp", "event SimpleStomp", "play Idle")]
	public void NoMoveWhileBusyAttackingOrOnceTheTargetIsReached (params string[] commands)
	{
		using (Game g = At (0)) {
			g.ToGameplay ();
			g.Do (commands);
			g.Do ("joystick 0 1", "joystick 1 0", "wait 0.5");
			Assert.Equal (Vector3.zero, Pos);
			Assert.Equal (0, R.player.eulerAngles.y);
			g.NoErrors ();
		}
	}

	// The first tutorial of levels 1-3 and the press that ends it; grab and transform finish the tutorial for good.
	[Theory]
	[InlineData (1, "btn_Stomp", TutorialManager.TutorialState.STOMP_ATTACK_TUTORIAL, false)]
	[InlineData (2, "btn_Grab", TutorialManager.TutorialState.GRAB_ATTACK_TUTORIAL, true)]
	[InlineData (3, "btn_Transform", TutorialManager.TutorialState.TRANSFORM_TUTORIAL, true)]
	public void EachTutorialLevelOpensItsTutorialAndItsButtonEndsIt (int level, string button, TutorialManager.TutorialState state, bool finishes)
	{
		using (Game g = At (level, false)) {
			g.ToGameplay ();
			Assert.Equal (state, Tutorial);
			Assert.True (R._tutorialManager.popups[(int)state].activeSelf);
			Assert.Equal (level == 2, Buttons (g).Contains ("btn_Stomp (not interactable)"));
			if (level == 2)
				g.Do ("click btn_attack");
			g.Do ("click " + button);
			Assert.Equal (TutorialManager.TutorialState.NONE, Tutorial);
			Assert.False (R._tutorialManager.popups[(int)state].activeSelf);
			Assert.Equal (finishes ? "finished" : "not finished", g["tutorial"]);
			Assert.DoesNotContain ("btn_Stomp (not interactable)", Buttons (g));
			g.NoErrors ();
		}
		if (finishes)
			Assert.True (UserPrefs.isTutorialFinished);
	}

	// Level 0: the tutorial point opens the attack tutorial, which holds the player still; the attack press ends it with attack 3.
	[Fact]
	public void LevelZerosAttackTutorialHoldsThePlayerUntilTheAttack ()
	{
		using (Game g = new Game ()) {
			g.ToGameplay ();
			g.Do ("joystick 0 0.1", "wait 0.1", "joystick 0 0", "touch Player TutorialPoint");
			Assert.Equal (TutorialManager.TutorialState.SIMPLE_ATTACK_TUTORIAL, Tutorial);
			Vector3 at = Pos;
			g.Do ("joystick 0 1", "wait 0.5");
			Assert.Equal (at, Pos);
			g.Do ("click btn_attack");
			Assert.Equal (TutorialManager.TutorialState.NONE, Tutorial);
			Assert.Equal (3, Robo.GetInteger ("attack"));
			g.NoErrors ();
		}
	}

	// Before the tutorial is finished the shift leaves the robot's controls in place.
	[Fact]
	public void ShiftKeepsTheControlsUntilTheTutorialIsFinished ()
	{
		using (Game g = At (1, false)) {
			g.ToGameplay ();
			g.Do ("click btn_Transform", "event shiftToRobo");
			Assert.True (R._playerController.Dino.activeSelf);
			Assert.Equal ("false", g["robo"]);
			Assert.Equal ("not finished", g["tutorial"]);
			Assert.Contains ("btn_MissleFire", Buttons (g));
			Assert.DoesNotContain ("btn_FireAttack", Buttons (g));
			g.NoErrors ();
		}
	}

	// CheckAttack: a tagged collider within 2 units first, then the box ahead (attack 1), else attack 3.
	[Fact]
	public void CheckAttackTakesTheNearOneThenTheOneAheadElseAttack3 ()
	{
		using (Game g = At (1)) {
			g.ToGameplay ();
			GameObject near = Find ("Male Human");
			g.Do ("click btn_attack");
			int attack = Robo.GetInteger ("attack");
			Assert.InRange (attack, 2, 3);
			g.Do ("play Attack" + attack, "event HitEnemy", "play Idle");
			Assert.Equal ("Untagged", near.tag);
			// Nothing tagged within 2 units now: the box ahead picks a civilian and the fire point aims at it.
			g.Do ("click btn_attack");
			Assert.Equal (1, Robo.GetInteger ("attack"));
			Transform aim = R._playerAttackController.FirePoint.transform;
			Assert.Contains (GameObject.FindGameObjectsWithTag ("Enemy"), o => Vector3.Angle (aim.forward, o.transform.position - aim.position) < 1);
			g.Do ("play Attack1", "play Idle");
			GoAway (g);
			Assert.True (Pos.x < -40);
			g.Do ("click btn_attack");
			Assert.Equal (3, Robo.GetInteger ("attack"));
			Assert.False (Variables.isAttack);
			g.NoErrors ();
		}
	}

	// The stomp button disables itself and drains its timer (0.005 every 0.03 s: 8 s at 50 frames a second); a twin
	// attack with nothing in range shows the not-in-range popup and ends the cooldown.
	[Fact]
	public void StompCooldownDrainsAndATwinAttackWithNothingInRangeResetsIt ()
	{
		using (Game g = At (1)) {
			g.ToGameplay ();
			g.Do ("click btn_Stomp");
			Assert.Equal (1, Robo.GetInteger ("superattack"));
			Assert.DoesNotContain ("btn_Stomp", Buttons (g));
			g.Do ("wait 6");
			Assert.InRange (StompTimer.fillAmount, 0.1f, 0.4f);
			Assert.DoesNotContain ("btn_Stomp", Buttons (g));
			g.Do ("wait 2.2");
			Assert.Equal (0, StompTimer.fillAmount);
			Assert.Contains ("btn_Stomp", Buttons (g));
			GoAway (g);
			g.Do ("click btn_Stomp", "play TwinAttack", "event TwinAttackStart", "wait 0.1");
			Assert.True (R._tutorialManager.popupNotInRange.activeSelf);
			Assert.Equal (0, StompTimer.fillAmount);
			Assert.Contains ("btn_Stomp", Buttons (g));
			g.Do ("wait 2");
			Assert.False (R._tutorialManager.popupNotInRange.activeSelf);
			g.NoErrors ();
		}
	}

	// Robot: missiles, and one machine-gun volley a second while held; dinosaur: fire aims, the release is the tail attack.
	[Fact]
	public void FireShootsMissilesAndVolleysOnTheRobotAndFireAndTailOnTheDinosaur ()
	{
		using (Game g = At (1)) {
			g.ToGameplay ();
			Func<string, int> count = n => UnityEngine.Object.FindObjectsOfType<Transform> ().Count (t => t.name == n + "(Clone)");
			g.Do ("click btn_MissleFire");
			Assert.Equal (2, count ("MissleFire"));
			g.Do ("click btn_GunFire", "wait 2.05", "click btn_GunFireRelease", "wait 1");
			Assert.Equal (4, count ("BulletFire"));
			g.Do ("click btn_Transform", "event shiftToRobo", "click btn_FireAttack");
			Assert.Equal (1, R.DragonAnimator.GetInteger ("attack"));
			g.Do ("play Idle", "click btn_TailAttack");
			Assert.Equal (3, R.DragonAnimator.GetInteger ("attack"));
			g.NoErrors ();
		}
	}

	// A grab takes the picked civilian to the mouth, scores "human" and removes it 2.5 s later; a grab with
	// nothing picked grabs nothing.
	[Fact]
	public void GrabTakesThePickedCivilianScoresAndRemovesIt ()
	{
		using (Game g = At (1)) {
			g.ToGameplay ();
			GameObject human = Find ("Male Human");
			g.Do ("click btn_attack", "click btn_Grab");
			Assert.Equal (2, Robo.GetInteger ("superattack"));
			g.Do ("play Grab", "event GrabAttackAnimationEvent");
			Assert.Equal (8, Variables.points);
			Assert.Equal ("Untagged", human.tag);
			Assert.Equal (R._playerAttackController.Mouth.transform, human.transform.parent);
			g.Do ("wait 2.4");
			Assert.True (human);
			g.Do ("wait 0.2", "play Idle");
			Assert.False (human);
			Assert.False (Variables.isAttack);
			g.Do ("click btn_Grab");
			Assert.Equal (0, Robo.GetInteger ("superattack"));
			g.NoErrors ();
		}
	}

	// NPCDetectionManager: a spell lifts what is within 40 units ahead, its animation event knocks it away and scores.
	[Theory]
	[InlineData ("SpellAttack1")]
	[InlineData ("SpellAttack2")]
	public void ASpellAndItsAnimationEventKnockAndScoreWhatIsInRange (string spell)
	{
		using (Game g = At (13)) {
			g.ToGameplay ();
			GameObject robot = Find ("FiringRobot"), bench = Find ("Bench");
			g.Do ("event " + spell, "wait 0.3");
			Assert.True (bench.transform.position.y > 0.1f);
			g.Do ("event " + spell + "AnimationEvent", "wait 0.5");
			// Level 13: five civilians 10 each, the firing robot 20, bench 4, trash can 6, traffic light 5, bush 3, car 15.
			Assert.Equal (103, Variables.points);
			Assert.Equal ("Untagged", robot.tag);
			Assert.Equal ("Untagged", bench.tag);
			g.NoErrors ();
		}
	}

	// The squash attack's event shows the squash effects for 5 s (its side collider lists are empty in the scene).
	[Fact]
	public void SquashAttackShowsItsEffectsForFiveSeconds ()
	{
		using (Game g = At (1)) {
			g.ToGameplay ();
			GameObject[] effects = R._playerAttackController.squashEffects;
			g.Do ("event SquashAttackAnimationEvent");
			Assert.True (effects.All (e => e.activeSelf));
			g.Do ("wait 5");
			Assert.False (effects.Any (e => e.activeSelf));
			g.NoErrors ();
		}
	}
}
