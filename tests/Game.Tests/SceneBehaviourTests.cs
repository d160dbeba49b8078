/*
 * Runs the Gameplay scene through a Game host and checks what its actors do. Each test starts a
 * host, usually through Play, and drives it with scripted commands through g.Do: joystick input,
 * waits, trigger touch and leave, clicks and animation events. It then asserts on scene objects
 * looked up by name and on shared static state such as Variables.points. Every test ends with
 * g.NoErrors, and the using block disposes the host afterwards.
 */
using System.Linq;
using UnityEngine;
using UnityStandardAssets.Utility;
using Xunit;

// Enemies, traffic, buildings and props, ragdolls, camera in the Gameplay scene.
public class SceneBehaviourTests
{
	// Gameplay at level (1: no spawned enemies, no tutorial) through the menus.
	static Game Play (int level = 1)
	{
		// Game.SaveAt chooses the level the host loads; ToGameplay must run before any helper
		// below looks up gameplay objects, because they are not found until then.
		Game g = new Game (Game.SaveAt (level));
		g.ToGameplay ();
		return g;
	}

	static GameObject Find (string name)
	{
		// GameObject.Find returns null when no active object has the name, so the tests use
		// Assert.Null on it to check that an object was destroyed or deactivated.
		return GameObject.Find (name);
	}

	static int Count (string name)
	{
		// The match is on the exact name, so a spawned copy must be counted under its "(Clone)"
		// name; FindObjectsOfType skips inactive objects.
		return Object.FindObjectsOfType<Transform> ().Count (t => t.name == name);
	}

	static float Dist (string a, string b)
	{
		// Either name missing from the scene makes Find return null and this throws instead of
		// returning a distance.
		return Vector3.Distance (Find (a).transform.position, Find (b).transform.position);
	}

	static float Health ()
	{
		return Find ("Player").GetComponent<HealthController> ().health;
	}

	static float Bar ()
	{
		return Find ("bar_PlayerHealthFill").GetComponent<UnityEngine.UI.Image> ().fillAmount;
	}

	// New tank shells since the last call.
	static int NewShells (System.Collections.Generic.HashSet<Transform> seen)
	{
		// Because of &&, seen.Add runs only on shells, and it returns true only for a Transform
		// not yet recorded. Each shell is therefore counted once across calls: with three shells
		// alive and two already seen, this returns 1 and seen grows to three.
		return Object.FindObjectsOfType<Transform> ().Count (t => t.name == "TankShell(Clone)" && seen.Add (t));
	}

	// ---------- Enemies ----------

	[Fact]
	public void SuperVillianChasesInsideHundredThenHitsInsideFour ()
	{
		using (Game g = Play ()) {
			// The villain starts farther than 100 units away and idle, so the joystick push is
			// what brings it into chase range; once it is within 4 units it attacks, and the
			// player's health falls below 20.
			Animator villian = Find ("RockMan-SuperVillian").GetComponent<Animator> ();
			Assert.True (Dist ("RockMan-SuperVillian", "Player") > 100);
			Assert.False (villian.GetBool ("isRun"));
			g.Do ("joystick 0 1", "wait 3");
			Assert.True (villian.GetBool ("isRun"));
			g.Do ("wait 6", "joystick 0 0", "wait 6");
			Assert.True (Dist ("RockMan-SuperVillian", "Player") < 4);
			Assert.True (villian.GetBool ("isAttack"));
			Assert.True (Health () < 20);
			Assert.True (Find ("bar_EnemyHealth").activeSelf);
			g.NoErrors ();
		}
	}

	// Hit again in the frame it dies (the second missile of a pair), a super villain scores once.
	[Fact]
	public void SuperVillianScoresOnceWhenHitAgainAsItDies ()
	{
		using (Game g = Play ()) {
			NPCSuperVillian villian = Find ("RockMan-SuperVillian").GetComponent<NPCSuperVillian> ();
			// The 150 damage must kill the villain and score; the following 50 stands for the
			// second missile and must leave the total unchanged.
			villian.ReduceHeath (150);
			int points = Variables.points;
			Assert.True (points > 0);
			villian.ReduceHeath (50);
			Assert.Equal (points, Variables.points);
			g.NoErrors ();
		}
	}

	[Fact]
	public void FiringRobotRunsAndShootsOnlyWhileThePlayerIsInItsEye ()
	{
		using (Game g = Play ()) {
			NPCRobotMovement robot = Find ("FiringRobot").GetComponent<NPCRobotMovement> ();
			// touch and leave fire the trigger enter and exit between RobotEye and Player;
			// PlayerShoot and the shoot effect must follow both.
			g.Do ("touch RobotEye Player", "wait 3");
			Assert.True (robot.PlayerShoot);
			Assert.True (Dist ("FiringRobot", "Player") < 20);
			Assert.True (Health () < 20);
			g.Do ("leave RobotEye Player");
			Assert.False (robot.PlayerShoot);
			Assert.False (robot.ShootEffect.activeSelf);
			g.NoErrors ();
		}
	}

	// The shoot clip fires every half second while the player is within 5 units, until the level has ended.
	[Fact]
	public void SoldierShootsInsideFiveUntilTheLevelEnds ()
	{
		using (Game g = Play (7)) {
			Transform soldier = Object.FindObjectsOfType<ShooterController> ().First ().transform;
			// Level 7 is needed for soldiers. Placing one 2 units from the player, inside the 5
			// unit range, lets shots at half-second steps give exactly two bullets within 1.1 s.
			soldier.position = Find ("Player").transform.position + new Vector3 (0, 0, 2);
			g.Do ("wait 1.1");
			Assert.Equal (2, Count ("SoldierBullet(Clone)"));
			// Scoring the level's target points ends the level; after 2 s to settle, the bullet
			// count must not change over the next second.
			References.Instance._pointsmanager.UpdateScore (Constants.LevelTargetPoints[7]);
			g.Do ("wait 2");
			int shots = Count ("SoldierBullet(Clone)");
			g.Do ("wait 1");
			Assert.Equal (shots, Count ("SoldierBullet(Clone)"));
			g.NoErrors ();
		}
	}

	// Launched at the start of the level, it homes on the player and hits it.
	[Fact]
	public void RocketHomesOnThePlayerAndHitsIt ()
	{
		using (Game g = new Game (Game.SaveAt (1))) {
			// This test clicks through the two play buttons by hand, with waits, and takes the
			// rocket's distance right after the level starts.
			g.Do ("click btn_PlayMM", "wait 1", "click btn_Play", "wait 1");
			float far = Dist ("Rocket", "Player");
			g.Do ("wait 0.5");
			Assert.True (Dist ("Rocket", "Player") < far);
			g.Do ("touch Rocket Player");
			Assert.Null (Find ("Rocket"));
			Assert.NotNull (Find ("Explosion(Clone)"));
			Assert.True (Find ("Player").GetComponent<Animator> ().GetBool ("getHit"));
			g.NoErrors ();
		}
	}

	[Fact]
	public void TankDrivesAtThePlayerAndFiresEveryThreeSecondsInsideFifteenDuringPlay ()
	{
		using (Game g = Play ()) {
			Assert.True (Dist ("Tank", "Player") < 15);
			var seen = new System.Collections.Generic.HashSet<Transform> ();
			// The first call only records the shells already alive, so that the loop below waits
			// for a fresh shot.
			NewShells (seen);
			// The poll in 0.02 s steps lines the clock up with a shot. No shell at 2.9 s and
			// exactly one by 3.1 s bracket the three-second interval.
			while (NewShells (seen) == 0)
				g.Do ("wait 0.02");
			g.Do ("wait 2.9");
			Assert.Equal (0, NewShells (seen));
			g.Do ("wait 0.2");
			Assert.Equal (1, NewShells (seen));
			// The aim is flattened to the ground plane, so only the turret's yaw is compared,
			// within 10 degrees.
			Vector3 aim = Find ("Player").transform.position - Find ("Turret").transform.position;
			Assert.True (Vector3.Angle (Find ("Turret").transform.forward, new Vector3 (aim.x, 0, aim.z)) < 10);
			// Four paused seconds outlast one firing interval, so a shell here would mean the
			// timer ignores the pause.
			g.Do ("click btn_pause", "wait 4");
			Assert.Equal (0, NewShells (seen));
			Assert.Contains ("Tanks stopped firing", g.Log);
			g.Do ("click btn_Resume");
			g.NoErrors ();
		}
	}

	[Fact]
	public void AlienHeadsForTheNearestHuman ()
	{
		using (Game g = Play ()) {
			// The destination must equal the civilian's position exactly, not merely lie near it.
			Assert.Equal (Find ("Civilian").transform.position, Find ("Alien").GetComponent<NavMeshAgent> ().destination);
			g.NoErrors ();
		}
	}

	[Fact]
	public void ActivatorWakesEnemiesInsideAndPutsThemToSleepOutside ()
	{
		using (Game g = Play ()) {
			GameObject alien = Find ("AlienTrooper");
			Assert.False (alien.GetComponent<Animator> ().enabled);
			// The trooper starts with its Animator off; entering the activator must turn on its
			// animation and AI and give its agent a path, and leaving turns them off again.
			g.Do ("touch EnemyActivator AlienTrooper");
			Assert.True (alien.GetComponent<Animator> ().enabled && alien.GetComponent<WanderingAI> ().enabled);
			Assert.True (alien.GetComponent<NavMeshAgent> ().hasPath);
			g.Do ("leave EnemyActivator AlienTrooper");
			Assert.False (alien.GetComponent<Animator> ().enabled || alien.GetComponent<NavMeshAgent> ().enabled);
			g.NoErrors ();
		}
	}

	[Fact]
	public void OffScreenHumanSleepsUntilTheCameraTurnsToIt ()
	{
		using (Game g = Play ()) {
			GameObject human = GameObject.FindObjectsOfType<WanderingAI> ().First (w => w.name == "Male Human 2").gameObject;
			Assert.False (human.GetComponent<WanderingAI> ().enabled || human.GetComponent<Animator> ().enabled);
			// Turning for 2 s brings the human into camera view; before that, its AI and Animator
			// stay off.
			g.Do ("joystick 1 0", "wait 2", "joystick 0 0");
			Assert.True (human.GetComponent<WanderingAI> ().enabled && human.GetComponent<Animator> ().enabled);
			Assert.True (human.GetComponent<NavMeshAgent> ().enabled);
			g.NoErrors ();
		}
	}

	// ---------- Traffic ----------

	[Fact]
	public void TrafficCarDrivesItsLoopAndStopsWhileThePlayerIsInItsTrigger ()
	{
		using (Game g = Play ()) {
			Transform car = Find ("TrafficCar").transform;
			Vector3 before = car.position;
			g.Do ("wait 1");
			Assert.True (Vector3.Distance (car.position, before) > 5);
			// The extra second lets the car come to rest before its position is recorded, so the
			// stationary check is not hit by braking.
			g.Do ("touch TrafficCarTrigger Player", "wait 1");
			before = car.position;
			g.Do ("wait 1");
			Assert.Equal (before, car.position);
			g.Do ("leave TrafficCarTrigger Player", "wait 1");
			Assert.True (Vector3.Distance (car.position, before) > 5);
			g.NoErrors ();
		}
	}

	[Fact]
	public void PathCarStopsAfterItsLastWaypointAndBurnsOnPlayerContact ()
	{
		using (Game g = Play ()) {
			CarMove car = Find ("PathCar").GetComponent<CarMove> ();
			// Waypoints 1 and 2 must not stop the car; only the third sets StopCar. The car then
			// stays at the same point, and touching the player adds fire as a child.
			g.Do ("touch PathCar CarWaypoint1", "touch PathCar CarWaypoint2");
			Assert.False (car.StopCar);
			g.Do ("touch PathCar CarWaypoint3");
			Assert.True (car.StopCar);
			Vector3 at = car.transform.position;
			g.Do ("wait 1", "touch PathCar Player");
			Assert.Equal (at, car.transform.position);
			Assert.NotNull (car.transform.Find ("Fire2(Clone)"));
			g.NoErrors ();
		}
	}

	[Fact]
	public void PoliceCarStopsInsideDetectionDistanceAndReleasesItsPoliceman ()
	{
		using (Game g = Play (5)) {
			g.Do ("wait 15");
			// Level 5 spawns police cars. After 15 s the car nearest the player is picked, and 1
			// unit of slack is allowed over its DetectionDistance.
			PoliceCarAi car = Object.FindObjectsOfType<PoliceCarAi> ().OrderBy (c => Vector3.Distance (c.transform.position, Find ("Player").transform.position)).First ();
			Assert.True (Vector3.Distance (car.transform.position, Find ("Player").transform.position) < car.DetectionDistance + 1);
			Assert.True (car.PoliceMan.activeSelf);
			// A null parent shows the policeman was detached from the car as well as shown.
			Assert.Null (car.PoliceMan.transform.parent);
			g.NoErrors ();
		}
	}

	[Fact]
	public void HornSoundsForANearCarButNotWhilePaused ()
	{
		using (Game g = Play ()) {
			g.Do ("touch HornTrigger PathCar");
			Assert.Contains ("Play clip: CarHorn", g.Log);
			Assert.True (Camera.main.GetComponent<AudioSource> ().isPlaying);
			// While paused, the same horn trigger must leave the camera's AudioSource silent;
			// Resume restores play for NoErrors.
			g.Do ("click btn_pause", "touch HornTrigger PathCar");
			Assert.False (Camera.main.GetComponent<AudioSource> ().isPlaying);
			g.Do ("click btn_Resume");
			g.NoErrors ();
		}
	}

	// ---------- Buildings and props ----------

	[Fact]
	public void BuildingShakesLosesHealthEachStepAndCollapsesBelowZero ()
	{
		using (Game g = Play ()) {
			ObjectShake building = Find ("Building").GetComponent<ObjectShake> ();
			g.Do ("touch BodyTrigger Building");
			// One touch leaves 9.9 health, compared to three decimal places. 96 touches in total
			// leave no rubble and 106 produce it, so the collapse must fall between them.
			Assert.Equal (9.9f, building.buildingsHealth, 3);
			Assert.True (building.shakeDuration > 0);
			for (int i = 0; i < 95; i++)
				g.Do ("touch BodyTrigger Building");
			Assert.Null (building.transform.Find ("FX_Explosion_Rubble(Clone)"));
			for (int i = 0; i < 10; i++)
				g.Do ("touch BodyTrigger Building");
			Assert.NotNull (building.transform.Find ("FX_Explosion_Rubble(Clone)"));
			Assert.False (building.GetComponent<Collider> ().enabled);
			Assert.NotEqual ("0", g["points"]);
			g.NoErrors ();
		}
	}

	[Fact]
	public void WalkingIntoAPropKnocksAndScoresIt ()
	{
		using (Game g = Play ()) {
			// A knocked prop loses its tag, gains a Rigidbody and adds to the points.
			g.Do ("touch Player Bench", "wait 0.2");
			Assert.Equal ("Untagged", Find ("Bench").tag);
			Assert.NotNull (Find ("Bench").GetComponent<Rigidbody> ());
			Assert.NotEqual ("0", g["points"]);
			g.NoErrors ();
		}
	}

	[Theory]
	[InlineData (0f, "Enemy")]
	[InlineData (1f, "Untagged")]
	public void WalkingIntoAnEnemyAttacksItOnlyWhilePushingForward (float push, string tag)
	{
		using (Game g = Play ()) {
			GameObject human = Find ("Female Human");
			// The name is quoted because it contains a space. With no forward push the human keeps
			// its Enemy tag; with push 1 it is attacked and untagged.
			g.Do ("joystick 0 " + push, "touch Player \"Female Human\"", "wait 0.5");
			Assert.Equal (tag, human.tag);
			g.NoErrors ();
		}
	}

	[Fact]
	public void DinosaurJawsEatAnEnemyAndRefillHealth ()
	{
		using (Game g = Play ()) {
			// The robot's eye first hurts the player so the health bar is below 1, which lets the
			// later refill show.
			g.Do ("touch RobotEye Player", "wait 2", "leave RobotEye Player");
			float hurt = Bar ();
			// shiftToRobo is sent by hand because the host does not play the transform clip's
			// event itself.
			g.Do ("click btn_Transform", "event shiftToRobo", "wait 1", "touch Jaws AlienTrooper", "wait 0.5");
			Assert.Equal ("Untagged", Find ("AlienTrooper").tag);
			Assert.True (hurt < 1 && Bar () > hurt);
			g.NoErrors ();
		}
	}

	// ---------- Ragdolls ----------

	[Fact]
	public void PlayerBulletTurnsTheAlienIntoAThrownRagdollOnce ()
	{
		// The crate is checked before the shot to show it has no Rigidbody until something knocks
		// it.
		using (Game g = new Game (Game.SaveAt (1))) {
			g.Do ("click btn_PlayMM", "wait 1", "click btn_Play", "wait 1");
			GameObject alien = Find ("AlienTrooper");
			Assert.NotNull (alien.GetComponent<RigidBodyFPSDrop> ());
			Assert.Null (Find ("Crate").GetComponent<Rigidbody> ());
			g.Do ("touch PlayerBullet AlienTrooper");
			Assert.False (alien.transform.Find ("Body").gameObject.activeSelf);
			Rigidbody pelvis = Find ("Pelvis").GetComponent<Rigidbody> ();
			Assert.False (pelvis.isKinematic);
			// The thrown pelvis must carry an upward force from 40 up to but not including 50.
			Assert.True (pelvis.StoredForce.y >= 40 && pelvis.StoredForce.y < 50);
			Assert.Null (alien.GetComponent<Rigidbody> ());
			Assert.NotEqual ("0", g["points"]);
			// Its body's collider is off: the player walks through.
			Assert.Contains ("touch: Player and AlienTrooper do not collide", g.Do ("touch Player AlienTrooper"));
			g.NoErrors ();
		}
	}

	// Kill, sent by its clip: the bones turn physical, ignore the player and are thrown.
	[Fact]
	public void CrashDummyKillThrowsItsRagdollPastThePlayer ()
	{
		using (Game g = Play ()) {
			// The event goes straight to CrashDummy; afterwards its Animator is off, the gun is
			// physical and ignores the player, and the upward force is at least 400.
			g.Do ("event Kill CrashDummy");
			Assert.False (Find ("CrashDummy").GetComponent<Animator> ().enabled);
			Assert.False (Find ("Gun").GetComponent<Rigidbody> ().isKinematic);
			Assert.True (Find ("CrashDummy").GetComponent<Rigidbody> ().StoredForce.y >= 400);
			Assert.Contains ("touch: Player and Gun do not collide", g.Do ("touch Player Gun"));
			g.NoErrors ();
		}
	}

	// ---------- Camera ----------

	[Fact]
	public void CameraFollowsEmptyBodyWithDamping ()
	{
		using (Game g = Play ()) {
			Transform cam = Camera.main.transform, body = Find ("EmptyBody").transform;
			// Layer 8 is culled at 50 units on the main camera.
			Assert.Equal (50f, Camera.main.layerCullDistances[8]);
			g.Do ("joystick 1 0", "wait 0.5", "joystick 0 0");
			// DeltaAngle gives the signed shortest difference, so a wrap such as 359 against 1
			// reads as 2 degrees, not 358.
			float lag = Mathf.DeltaAngle (cam.eulerAngles.y, body.eulerAngles.y);
			Assert.True (Mathf.Abs (lag) > 1);
			g.Do ("wait 4");
			Assert.True (Mathf.Abs (Mathf.DeltaAngle (cam.eulerAngles.y, body.eulerAngles.y)) < 1);
			// The reflection probe's height mirrors the camera's below zero, to three decimals.
			Assert.Equal (-cam.position.y, Find ("ReflectionProbe").transform.position.y, 3);
			Assert.True (Vector3.Distance (Find ("MapCamera").transform.position, Find ("Player").transform.position) < 45);
			g.NoErrors ();
		}
	}
}
