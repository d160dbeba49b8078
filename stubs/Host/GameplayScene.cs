// Part of the stand-in for the Unity player: the content of the "Gameplay" scene (build index 1) as code — the
// player with its robot, dinosaur and shift forms, the References/Manager object, HUD, joystick, camera,
// tutorial popups, a few enemies, props, traffic and weather helpers, with the names, tags and inspector
// fields the gameplay scripts look up.
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public static class GameplayScene
{
	static PlayerController playerController;

	public static void Register ()
	{
		EngineHost.RegisterScene ("Gameplay", 1, BuildScene);
	}

	// The player's form whose Animator is active: robot, dinosaur or the shift form; null outside Gameplay.
	public static GameObject ActiveForm ()
	{
		PlayerController pc = playerController;
		if (pc == null)
			pc = UnityEngine.Object.FindObjectOfType<PlayerController> ();
		if (pc == null)
			return null;
		foreach (GameObject form in new GameObject[] { pc.shift, pc.Robo, pc.Dino })
			if (form != null && form.activeInHierarchy && form.GetComponent<Animator> () != null && form.GetComponent<Animator> ().enabled)
				return form;
		return null;
	}

	static GameObject Inactive (string name, Transform parent)
	{
		GameObject go = Build.Child (name, parent);
		go.SetActive (false);
		return go;
	}

	static ParticleSystem Particles (string name, Transform parent)
	{
		return Build.Child (name, parent).AddComponent<ParticleSystem> ();
	}

	static GameObject Load (string path)
	{
		return (GameObject)Resources.Load (path);
	}

	static void BuildScene ()
	{
		Build.Obj ("Directional Light").AddComponent<Light> ();
		BuildGround ();
		GameObject player = BuildPlayer ();
		EventHandlerHUD hud = BuildHud ();
		EasyMobileJoystick joystick = BuildJoystick (hud);
		BuildCamera ();
		BuildManager (player, hud, joystick);
		BuildTutorial (hud);
		BuildEnemies ();
		BuildProps ();
		BuildTraffic ();
		BuildWeather ();
		GameplayBehaviours.Add ();
		SceneExtras.Gameplay ();
	}

	static void BuildGround ()
	{
		for (int i = 0; i < 3; i++) {
			GameObject road = Build.Obj ("Road" + i, null, "Road", new Vector3 (0, -0.5f, (i - 1) * 100f));
			BoxCollider box = road.AddComponent<BoxCollider> ();
			box.size = new Vector3 (20, 1, 100);
		}
		BoxCollider ground = Build.Obj ("Ground", null, "Ground", new Vector3 (0, -1, 0)).AddComponent<BoxCollider> ();
		ground.size = new Vector3 (400, 1, 400);
		GameObject terrain = Build.Obj ("Terrain", null, null, new Vector3 (0, -2, 0));
		terrain.AddComponent<BoxCollider> ().size = new Vector3 (400, 1, 400);
	}

	// The player root (tag Player) carries the movement and health; its children are the three forms.
	static GameObject BuildPlayer ()
	{
		// Where the editor left it; PlayerAndLevelsPositionListener puts it at the level's start point.
		GameObject player = Build.Obj ("Player", null, "Player", new Vector3 (30, 0, -30));
		player.layer = 13;
		GameObject robo = BuildRobo (player.transform);
		GameObject dino = BuildDino (player.transform);
		GameObject shift = BuildShift (player.transform);

		// The root's Animator: Player.InitializeComponents and GetHit read it.
		player.AddComponent<Animator> ();
		player.AddComponent<Rigidbody> ().isKinematic = true;
		player.AddComponent<CharacterController> ();
		player.AddComponent<BoxCollider> ().size = new Vector3 (1.5f, 3, 1.5f);
		HealthController health = player.AddComponent<HealthController> ();
		health.health = 20;
		health.maxHealth = 20;
		PlayerController pc = player.AddComponent<PlayerController> ();
		pc.Robo = robo;
		pc.Dino = dino;
		pc.shift = shift;
		Build.SetField (pc, "RightFootPrint", Particles ("RightFootPrint", player.transform));
		Build.SetField (pc, "LeftFootPrint", Particles ("LeftFootPrint", player.transform));
		playerController = pc;
		player.AddComponent<PropsUpdateScore> ();
		player.AddComponent<PlayerCollisionController> ();
		player.AddComponent<IKCtrl> ();
		shift.GetComponent<AnimatorShiftCall> ().PC = pc;
		// The controllers' entry state.
		robo.GetComponent<Animator> ().Play ("Idle");
		dino.GetComponent<Animator> ().Play ("Idle");

		Build.Child ("TargetPlayerPoint", player.transform, 0, 1, 0);
		GameObject emptyBody = Build.Child ("EmptyBody", player.transform, 0, 2, 0);
		RoboAttackController r = robo.GetComponent<RoboAttackController> ();
		r.EmptyBody = emptyBody.transform;
		r.RootParent = player.transform;
		DinoAttackController d = dino.GetComponent<DinoAttackController> ();
		d.EmptyBody = emptyBody.transform;
		d.RootParent = player.transform;

		// The body's trigger: a building inside it shakes and crumbles (PlayerCollisionController, on the rigidbody's object).
		GameObject bodyTrigger = Build.Child ("BodyTrigger", player.transform, 0, 1.5f, 0);
		bodyTrigger.layer = 2;
		Build.Collide<BoxCollider> (bodyTrigger, true).size = new Vector3 (2, 3, 2);
		// Horn alert: a car (tag Car) coming into this trigger sounds the horn on the camera.
		GameObject horn = Build.Child ("HornTrigger", player.transform);
		horn.layer = 2;
		Build.Collide<SphereCollider> (horn, true).radius = 8;
		horn.AddComponent<HornAlert> ();
		// Wakes enemies inside its trigger, puts them to sleep outside.
		GameObject wake = Build.Child ("EnemyActivator", player.transform);
		wake.layer = 2;
		Build.Collide<SphereCollider> (wake, true).radius = 30;
		wake.AddComponent<InvokeBehaviorTree> ();
		GameObject range = Build.Child ("NPCRange", player.transform);
		range.layer = 2;
		Build.Collide<SphereCollider> (range, true).radius = 40;
		range.AddComponent<NPCDisableEnableInSpecificRange> ();
		return player;
	}

	static void States (Animator animator, params object[] stateAndBehaviours)
	{
		// "State", behaviour, behaviour, "State", ...
		string state = null;
		foreach (object o in stateAndBehaviours) {
			if (o is string s) {
				state = s;
				continue;
			}
			animator.AddStateBehaviour (state, (StateMachineBehaviour)o);
		}
	}

	static T B<T> () where T : StateMachineBehaviour
	{
		return ScriptableObject.CreateInstance<T> ();
	}

	static GameObject BuildRobo (Transform player)
	{
		GameObject robo = Build.Child ("Robo", player);
		Transform t = robo.transform;
		Animator animator = robo.AddComponent<Animator> ();
		States (animator,
			"Idle", B<Idle> (), B<IdleRobot> (),
			"MovementBlendTree", B<setRunTrue> (),
			"Walk", B<Walk> (),
			"Attack1", B<Attack> (),
			"Attack2", B<Attack> (),
			"Attack3", B<Attack> (),
			"Grab", B<Attack> (), B<RandomGrab> (),
			"Stomp", B<MonkeyAttack> (),
			"TwinAttack", B<MonkeyAttack> (),
			"JumpAttack", B<JumpAttack> (),
			"NormalAttack", B<NormalAttack> (),
			"Hit", B<Hit> (),
			"JumpAndLand", B<JumpAndLand> (),
			"Death", B<Death> ());

		GameObject body = Build.Child ("Body", t, 0, 1, 0);
		GameObject hand = Build.Child ("Hand", t, 0.6f, 1.2f, 0.5f);
		GameObject mouth = Build.Child ("Mouth", t, 0, 2.2f, 0.4f);
		GameObject head = Build.Child ("Head", t, 0, 2.4f, 0);
		GameObject attackPoint = Build.Child ("attackPoint", t, 0, 0, 8);
		GameObject firePoint = Build.Child ("FirePoint", t, 0, 2.2f, 0.6f);
		GameObject hitPos = Build.Child ("player_hit_Effect_position", t, 0, 1.5f, 1.5f);
		GameObject stompPos = Build.Child ("stompAttackTransform", t, 0, 0, 1.5f);

		PlayerAttackController pac = robo.AddComponent<PlayerAttackController> ();
		pac.Mouth = mouth;
		pac.GrabPosition = Build.Child ("GrabPosition", t, 0.6f, 1.5f, 0.6f);
		pac.Hand = hand;
		pac.Head = head.transform;
		pac.WinEffectObj = Inactive ("WinEffect", t);
		pac.AtEffect = Load ("Effects/AttackEffect");
		pac.cracks = Load ("Effects/Cracks");
		pac.meteorRainMobileEffectTarget = Build.Child ("MeteorRainTarget", t, 0, 0, 10);
		pac.effectForSpell2Attack = Load ("Effects/Spell2Attack");
		pac.Spell2AttackTarget = Build.Child ("Spell2AttackTarget", t, 0, 0, 10);
		pac.punchJumpStompEffect = Inactive ("PunchJumpStompEffect", t);
		pac.punchJumpStompEffect2 = Inactive ("PunchJumpStompEffect2", t);
		pac.squashEffects = new[] { Inactive ("SquashEffectLeft", t), Inactive ("SquashEffectRight", t) };
		pac.TrailEffect = Inactive ("TrailEffect", t);
		pac.playerPlevis = body.transform;
		pac.FireEffect = Inactive ("FireEffect", t);
		pac.hit_effects = new[] { Load ("Effects/HitEffect1"), Load ("Effects/HitEffect2") };
		pac.player_hit_Effect_position = hitPos.transform;
		pac.attackPoint = attackPoint;
		pac.FirePoint = firePoint;
		pac.groundBeatEffectSmall = Load ("Effects/GroundBeatSmall");
		pac.groundBeatEffectBig = Load ("Effects/GroundBeatBig");
		pac.groundBeatEffectRightHandTransform = Build.Child ("RightHandGround", t, 0.6f, 0, 0.5f).transform;
		pac.groundBeatEffectleftHandTransform = Build.Child ("LeftHandGround", t, -0.6f, 0, 0.5f).transform;
		pac.laserAttack = Build.Child ("LaserAttack", t, 0, 2, 1);
		pac.laserAttackTransform = pac.laserAttack.transform;
		pac.stompEffect = Load ("Effects/StompEffect");
		pac.stompAttackTransform = stompPos.transform;

		RoboAttackController rac = robo.AddComponent<RoboAttackController> ();
		Build.SetField (rac, "RightFootPrint", Particles ("RightFootPrint", t));
		Build.SetField (rac, "LeftFootPrint", Particles ("LeftFootPrint", t));
		rac.stompEffect = pac.stompEffect;
		rac.stompAttackTransform = stompPos.transform;
		rac.BodyParent = body.transform;
		rac.FirePosition1 = Build.Child ("FirePosition1", t, -0.8f, 2, 0.5f);
		rac.FirePosition2 = Build.Child ("FirePosition2", t, 0.8f, 2, 0.5f);
		rac.BulletsFire1 = Build.Child ("BulletsFire1", t, -0.8f, 1.5f, 0.8f).transform;
		rac.BulletsFire2 = Build.Child ("BulletsFire2", t, 0.8f, 1.5f, 0.8f).transform;

		// The squash attack's side colliders: inspector arrays left empty, as Unity serializes them.
		NPCDetectionManager detection = robo.AddComponent<NPCDetectionManager> ();
		detection.leftSideColliders = new Collider[0];
		detection.rightSideColliders = new Collider[0];
		return robo;
	}

	static GameObject BuildDino (Transform player)
	{
		GameObject dino = Build.Child ("Dino", player);
		Transform t = dino.transform;
		Animator animator = dino.AddComponent<Animator> ();
		States (animator,
			"Idle", B<Idle> (),
			"MovementBlendTree", B<setRunTrue> (),
			"Walk", B<Walk> (),
			"FireAttack", B<Attack> (),
			"TailAttack", B<Attack> (),
			"Bite", B<BiteLow> (),
			"Stomp", B<MonkeyAttack> (),
			"Hit", B<Hit> (),
			"Death", B<Death> ());
		DinoAttackController dac = dino.AddComponent<DinoAttackController> ();
		dac.stompEffect = Load ("Effects/StompEffect");
		dac.stompEffect2 = Load ("Effects/TailStompEffect");
		dac.tailtrail = Inactive ("TailTrail", t);
		Build.SetField (dac, "RightFootPrint", Particles ("RightFootPrint", t));
		Build.SetField (dac, "LeftFootPrint", Particles ("LeftFootPrint", t));
		dac.stompAttackTransform = Build.Child ("stompAttackTransform", t, 0, 0, 2).transform;
		dac.stompAttackTransform2 = Build.Child ("stompAttackTransform2", t, 0, 0, -3).transform;
		dac.BodyParent = Build.Child ("Body", t, 0, 1, 0).transform;
		dac.FirePosition1 = Build.Child ("FirePosition1", t, 0, 2.5f, 1.5f);
		dac.attackPoint = Build.Child ("attackPoint", t, 0, 0, 8);
		// The jaws: an enemy inside this trigger is bitten and eaten.
		GameObject jaws = Build.Child ("Jaws", t, 0, 2, 1.5f);
		Build.Collide<SphereCollider> (jaws, true).radius = 1;
		jaws.AddComponent<Rigidbody> ().isKinematic = true;
		jaws.AddComponent<NPCDetector> ();
		dino.SetActive (false);
		return dino;
	}

	static GameObject BuildShift (Transform player)
	{
		GameObject shift = Build.Child ("Shift", player);
		Animator animator = shift.AddComponent<Animator> ();
		States (animator,
			"ShiftToDino", B<DragonShift> (),
			"ShiftToRobo", B<DragonShift> ());
		shift.AddComponent<AnimatorShiftCall> ();
		shift.SetActive (false);
		return shift;
	}

	static EventHandlerHUD BuildHud ()
	{
		GameObject root = Build.Obj ("HUD", null, "Hud");
		root.AddComponent<RectTransform> ();
		root.AddComponent<Canvas> ();
		CanvasGroup group = root.AddComponent<CanvasGroup> ();
		// Hidden until the mission text has been typed.
		group.alpha = 0;
		group.interactable = false;
		EventHandlerHUD hud = root.AddComponent<EventHandlerHUD> ();
		Transform t = root.transform;

		hud.preyCountLabel = Build.Label ("txt_PreyCount", t, "0/0");
		Build.Label ("lbl_PreyCount", t, "Score");
		UiImage ("bar_PlayerHealth", t);
		hud.playerHealthBar = UiImage ("bar_PlayerHealthFill", t);
		hud.playerHealthBar.fillAmount = 1;
		hud.enemy_health_bar = Build.Obj ("bar_EnemyHealth", t);
		hud.enemy_health_bar.AddComponent<RectTransform> ();
		hud.enemyHealthBar = UiImage ("bar_EnemyHealthFill", hud.enemy_health_bar.transform);
		hud.enemyHealthBar.fillAmount = 1;
		hud.LoadingImage = UiImage ("LoadingImage", t).gameObject;
		hud.GrabCallOut = UiImage ("GrabCallOut", t).gameObject;
		hud.GrabCallOut.SetActive (false);
		Text points = Build.Label ("txt_Points", t);
		points.gameObject.AddComponent<Animator> ();

		Build.Button ("btn_pause", t, hud, "OnPauseClick");
		Build.Button ("btn_Transform", t, hud, "Transform");
		Button attack = Build.Button ("btn_attack", t, hud, "SimpleAttack");
		hud.simple_attack_timer = UiImage ("img_AttackTimer", attack.transform);
		Button stomp = Build.Button ("btn_Stomp", t, hud, "StompAttack");
		hud.stomp_attack_timer = UiImage ("img_StompTimer", stomp.transform);
		hud.stomp_attack_timer.fillAmount = 0;
		Button grab = Build.Button ("btn_Grab", t, hud, "GrabButton");
		hud.special_attack_timmer = UiImage ("img_SpecialTimer", grab.transform);
		// Robot controls: missiles and the machine gun (press starts, release stops the volleys).
		hud.MissleFire = Build.Button ("btn_MissleFire", t, hud, "BulletFire").gameObject;
		hud.GunFire = Build.Button ("btn_GunFire", t, hud, "StartBulletFire").gameObject;
		Build.Button ("btn_GunFireRelease", hud.GunFire.transform, hud, "StopBulletFire");
		// Dinosaur controls: fire and the tail attack (done on release).
		hud.FireAttack = Build.Button ("btn_FireAttack", t, hud, "BulletFire").gameObject;
		hud.TailAttack = Build.Button ("btn_TailAttack", t, hud, "StopBulletFire").gameObject;
		// Saved as in the robot's layout; ShowRoboControls/ShowDinoControls swap them once the tutorial is done.
		hud.FireAttack.SetActive (false);
		hud.TailAttack.SetActive (false);

		Build.Label ("txt_FPS", t).gameObject.AddComponent<CSharpFPS> ();
		return hud;
	}

	static Image UiImage (string name, Transform parent)
	{
		GameObject go = Build.Obj (name, parent);
		go.AddComponent<RectTransform> ();
		return go.AddComponent<Image> ();
	}

	static EasyMobileJoystick BuildJoystick (EventHandlerHUD hud)
	{
		GameObject go = Build.Obj ("Joystick", null, "Joystick");
		EasyMobileJoystick joystick = go.AddComponent<EasyMobileJoystick> ();
		hud.BG = Build.Obj ("JoystickBG", go.transform).AddComponent<GUITexture> ();
		hud.Cursor = Build.Obj ("JoystickCursor", go.transform).AddComponent<GUITexture> ();
		hud.BG.enabled = false;
		hud.Cursor.enabled = false;
		// Adds a joystick where a touch begins and removes it when the touch ends.
		Build.Obj ("JoystickSpawner").AddComponent<JoyStickInsantiate> ();
		return joystick;
	}

	static void BuildCamera ()
	{
		GameObject cam = Build.Obj ("Main Camera", null, "MainCamera", new Vector3 (0, 6, -11));
		cam.AddComponent<Camera> ().fieldOfView = 40;
		AudioSource horn = cam.AddComponent<AudioSource> ();
		horn.clip = Resources.Load<AudioClip> ("Sounds/CarHorn");
		SmoothFollowNew follow = cam.AddComponent<SmoothFollowNew> ();
		follow.distance = 6;
		follow.height = 3;
		follow.rotationDamping = 3;
		follow.heightDamping = 2;
		ObjectShake shake = cam.AddComponent<ObjectShake> ();
		shake.enabled = false;
		cam.AddComponent<GameOverManager> ();
		cam.AddComponent<OcclusionController> ();
		Build.Obj ("camera_switch_point_super_villian_fight", null, null, new Vector3 (5, 4, -5));
		GameObject probe = Build.Obj ("ReflectionProbe");
		probe.AddComponent<ReflectionProbe> ();
		probe.AddComponent<RealtimeReflection> ();
	}

	// The scene's manager object (tag Manager): References, score, pause, level setup.
	static void BuildManager (GameObject player, EventHandlerHUD hud, EasyMobileJoystick joystick)
	{
		GameObject go = Build.Obj ("References", null, "Manager");
		Transform t = go.transform;
		References refs = go.AddComponent<References> ();
		PlayerController pc = player.GetComponent<PlayerController> ();
		refs.player = player.transform;
		refs.RoboAnimator = pc.Robo.GetComponent<Animator> ();
		refs.DragonAnimator = pc.Dino.GetComponent<Animator> ();
		refs._npcDetectionManager = pc.Robo.GetComponent<NPCDetectionManager> ();
		refs._playerController = pc;
		refs._RoboAttackController = pc.Robo.GetComponent<RoboAttackController> ();
		refs._DinoAttackController = pc.Dino.GetComponent<DinoAttackController> ();
		refs._playerAttackController = pc.Robo.GetComponent<PlayerAttackController> ();
		refs._playerHealthController = player.GetComponent<HealthController> ();
		refs.hit_effects = pc.Robo.GetComponent<PlayerAttackController> ().hit_effects;
		refs.lightningEffect = Load ("Effects/Lightning");
		refs.sparks = Load ("Effects/Sparks");
		refs.Joystick = joystick;

		PointsManager points = go.AddComponent<PointsManager> ();
		points.points_text = GameObject.Find ("txt_Points").GetComponent<Text> ();

		PauseResume pause = go.AddComponent<PauseResume> ();
		Transform h = hud.transform;
		Build.SetField (pause, "btn_pause", h.Find ("btn_pause").gameObject);
		Build.SetField (pause, "btn_attack", h.Find ("btn_attack").gameObject);
		Build.SetField (pause, "btn_special_attack", h.Find ("btn_Stomp").gameObject);
		Build.SetField (pause, "btn_secondary_attack", hud.MissleFire);
		Build.SetField (pause, "btn_Grab", h.Find ("btn_Grab").gameObject);
		Build.SetField (pause, "lbl_PreyCount", h.Find ("lbl_PreyCount").gameObject);
		Build.SetField (pause, "txt_PreyCount", hud.preyCountLabel.gameObject);
		Build.SetField (pause, "bar_PlayerHealth", h.Find ("bar_PlayerHealth").gameObject);
		Build.SetField (pause, "bar_PlayerHealthFill", hud.playerHealthBar.gameObject);
		Build.SetField (pause, "joyStick", joystick.gameObject);

		LevelConfigurationManager levels = go.AddComponent<LevelConfigurationManager> ();
		levels.super_villian_thunderman = Load ("Enemies/ThunderMan-SuperVillian");
		levels.super_villian_robot = Load ("Enemies/RockMan-SuperVillian");
		levels.Soldier = Load ("Enemies/Soldier");
		levels.FiringRobot = Load ("Enemies/FiringRobot");
		levels.PoliceCar = Load ("Enemies/PoliceCar");
		levels.PointsRegion1 = SpawnRegion ("PointsRegion1", t, 0);
		levels.PointsRegion2 = SpawnRegion ("PointsRegion2", t, 90);
		levels.PointsRegion3 = SpawnRegion ("PointsRegion3", t, 180);
		levels.PointsRegion4 = SpawnRegion ("PointsRegion4", t, 270);

		// One start point a level (0-23), all on the main road facing +z.
		PlayerAndLevelsPositionListener starts = go.AddComponent<PlayerAndLevelsPositionListener> ();
		GameObject startParent = Build.Child ("PlayerStartPositions", t);
		for (int i = 0; i < 24; i++)
			Build.Child ("Level" + (i + 1), startParent.transform, 0, 0, 0);
		starts.player_position_parent = startParent.transform;

		// Types the level's objective (uGUIMenus/MissionTypeWriter) a second after the start.
		go.AddComponent<MissionObjective> ();
	}

	static Transform[] SpawnRegion (string name, Transform parent, float angle)
	{
		GameObject region = Build.Child (name, parent);
		Transform[] points = new Transform[8];
		for (int i = 0; i < points.Length; i++) {
			float a = (angle + i * 10f) * Mathf.Deg2Rad;
			float r = 25f + i * 4f;
			points [i] = Build.Child ("SpawnPoint" + (i + 1), region.transform, Mathf.Sin (a) * r, 0, Mathf.Cos (a) * r).transform;
		}
		return points;
	}

	static void BuildTutorial (EventHandlerHUD hud)
	{
		GameObject go = Build.Obj ("TutorialManager");
		go.AddComponent<RectTransform> ();
		go.AddComponent<Canvas> ();
		go.AddComponent<CanvasGroup> ().alpha = 0;
		Transform t = go.transform;
		GameObject joystickPopup = UiImage ("JoystickPopup", t).gameObject;
		Build.Label ("Text", joystickPopup.transform, "Move with the joystick");
		GameObject chase = UiImage ("ChaseToKill", t).gameObject;
		Build.Label ("Text", chase.transform, "Chase To Kill");
		GameObject simpleAttack = UiImage ("SimpleAttackPopup", t).gameObject;
		Build.Label ("Text", simpleAttack.transform, "Tap to attack");
		GameObject stompPopup = UiImage ("StompAttackPopup", t).gameObject;
		Build.Label ("Text", stompPopup.transform, "Tap to stomp");
		GameObject transformPopup = UiImage ("TransformPopup", t).gameObject;
		Build.Label ("Text", transformPopup.transform, "Tap to transform");
		GameObject notInRange = UiImage ("NotInRangePopup", t).gameObject;
		Build.Label ("Text", notInRange.transform, "Not in range");
		GameObject grabPopup = UiImage ("GrabAttackPopup", t).gameObject;
		Build.Label ("Text", grabPopup.transform, "Tap to grab");
		TutorialManager tutorial = go.AddComponent<TutorialManager> ();
		// Indexed by TutorialState: NONE, JOYSTICK, SIMPLE_ATTACK, STOMP_ATTACK, GRAB_ATTACK, TRANSFORM.
		tutorial.popups = new GameObject[] { null, joystickPopup, simpleAttack, stompPopup, grabPopup, transformPopup };
		tutorial.popupNotInRange = notInRange;
		Transform h = hud.transform;
		tutorial.StompAttackButton = h.Find ("btn_Stomp").gameObject;
		// The simple attack stays usable: it picks the target that the grab tutorial's grab takes.
		tutorial.lockedButtons = new GameObject[] { h.Find ("btn_Stomp").gameObject,
			h.Find ("btn_Transform").gameObject, hud.MissleFire, hud.GunFire, hud.FireAttack, hud.TailAttack };

		// Level 0: walking into this trigger opens the simple attack tutorial.
		GameObject trigger = Build.Obj ("TutorialPoint", null, "Tutorial", new Vector3 (0, 0, 6));
		trigger.layer = 2;
		Build.Collide<BoxCollider> (trigger, true).size = new Vector3 (10, 3, 1);
		// Level 1: an enemy in this trigger shows "Chase To Kill".
		GameObject chaseTrigger = Build.Obj ("ChaseTrigger", null, null, new Vector3 (0, 0, 12));
		chaseTrigger.layer = 2;
		Build.Collide<SphereCollider> (chaseTrigger, true).radius = 6;
		chaseTrigger.AddComponent<TutorialTrigger> ();
	}

	static void BuildEnemies ()
	{
		Human ("Tutorial Human", new Vector3 (0, 0, 8));
		Human ("Male Human", new Vector3 (1, 0, 1.8f));
		Human ("Female Human", new Vector3 (-3, 0, 10));
		// Off screen at the start: the visibility scripts put their animator, agent and AI to sleep.
		GameObject far = Human ("Male Human 2", new Vector3 (6, 0, -14));
		GameObject rend = Build.Child ("Renderer", far.transform);
		rend.AddComponent<SkinnedMeshRenderer> ();
		rend.AddComponent<RendererBasedOptimization> ();
		GameObject body = Build.Child ("Body", far.transform);
		body.AddComponent<SkinnedMeshRenderer> ();
		body.AddComponent<RendrerPerformanceOptimization> ();
		GameObject animRend = Build.Child ("AnimatorRenderer", far.transform);
		animRend.AddComponent<SkinnedMeshRenderer> ();
		animRend.AddComponent<RendererBasedOptimizationAnimator> ();

		GameObject villian = GameplayPrefabs.SuperVillian ("RockMan-SuperVillian");
		villian.transform.position = new Vector3 (0, 0, 104);

		GameObject robot = GameplayPrefabs.FiringRobot ();
		robot.name = "FiringRobot";
		robot.transform.position = new Vector3 (15, 0, 15);

		GameObject tank = Build.Obj ("Tank", null, "Tanks", new Vector3 (-14, 0, 14));
		Build.Collide<BoxCollider> (tank).size = new Vector3 (4, 2, 6);
		tank.AddComponent<Rigidbody> ().isKinematic = true;
		NavMeshAgent tankAgent = tank.AddComponent<NavMeshAgent> ();
		tankAgent.speed = 3;
		tankAgent.stoppingDistance = 5;
		NPCTank npcTank = tank.AddComponent<NPCTank> ();
		npcTank.tankTurret = Build.Child ("Turret", tank.transform, 0, 2, 0).transform;
		npcTank.firingTransform = new[] { Build.Child ("FiringPoint", npcTank.tankTurret, 0, 0, 3).transform };
		npcTank.wheels = new[] { Build.Child ("WheelLeft", tank.transform, -2, 0.5f, 0).transform, Build.Child ("WheelRight", tank.transform, 2, 0.5f, 0).transform };
		npcTank.bulletEffect = Load ("Effects/TankShell");

		// An alien heading for the nearest of two civilians (tag Human).
		GameObject alien = Build.Obj ("Alien", null, "Alien", new Vector3 (-20, 0, -20));
		Build.Collide<CapsuleCollider> (alien);
		alien.AddComponent<NavMeshAgent> ().speed = 2;
		alien.AddComponent<AliensAI> ();
		Build.Obj ("Far Civilian", null, "Human", new Vector3 (-40, 0, -35));
		Build.Obj ("Civilian", null, "Human", new Vector3 (-25, 0, -10));
	}

	// A civilian (tag Enemy) that wanders, runs from the player and ragdolls when hit.
	public static GameObject Human (string name, Vector3 position)
	{
		GameObject human = Build.Obj (name, null, "Enemy", position);
		Build.Collide<CapsuleCollider> (human);
		human.AddComponent<Rigidbody> ().isKinematic = true;
		Animator animator = human.AddComponent<Animator> ();
		States (animator, "Walk", B<WalkForNPC> (), "Run", B<RunForNPC> (), "Death", B<Death> ());
		human.AddComponent<NavMeshAgent> ().speed = 2;
		human.AddComponent<WanderingAI> ();
		GameObject ragdoll = Inactive ("Ragdoll", human.transform);
		ragdoll.AddComponent<Rigidbody> ();
		human.AddComponent<RagdollObjectRefrence> ().ragdollRefrence = ragdoll;
		GameObject detection = Build.Child ("PlayerDetection", human.transform);
		detection.layer = 2;
		Build.Collide<SphereCollider> (detection, true).radius = 8;
		detection.AddComponent<PlayerDetection> ();
		return human;
	}

	static GameObject Prop (string name, string tag, Vector3 position)
	{
		GameObject prop = Build.Obj (name, null, tag, position);
		Build.Collide<BoxCollider> (prop);
		return prop;
	}

	static void BuildProps ()
	{
		Prop ("Bench", "Bench", new Vector3 (2, 0, 4));
		Prop ("TrashCan", "TrashCans", new Vector3 (-2, 0, 4)).AddComponent<Rigidbody> ();
		Prop ("Hydrant", "Hydrant", new Vector3 (3, 0, -3));
		Prop ("Tree", "Tree", new Vector3 (-4, 0, 6));
		Prop ("StreetLight", "Lights", new Vector3 (4, 0, 7));
		Prop ("TrafficLight", "TrafficLights", new Vector3 (-5, 0, -2));
		Prop ("MailBox", "MailBox", new Vector3 (5, 0, 2));
		Prop ("Fence", "Fences", new Vector3 (-3, 0, -5)).AddComponent<FenceController> ();
		Prop ("Bush", "Bush", new Vector3 (6, 0, -6));
		Prop ("PhoneBooth", "StreetPhone", new Vector3 (-6, 0, 3));
		Prop ("Hurdle", null, new Vector3 (8, 0, 8)).AddComponent<HurdleEffectController> ();
		Prop ("ExplosiveBarrel", null, new Vector3 (-8, 0, 8)).AddComponent<ExplosionEffectController> ();
		Prop ("Boat", null, new Vector3 (30, 0, -30)).AddComponent<PlayerTriggersWithBoat> ();
		GameObject building = Prop ("Building", "Building", new Vector3 (0, 0, 20));
		building.GetComponent<BoxCollider> ().size = new Vector3 (8, 20, 8);
		building.AddComponent<ObjectShake> ();
	}

	static void BuildTraffic ()
	{
		GameObject path = Build.Obj ("TrafficPath");
		Vector3[] corners = { new Vector3 (20, 0, 0), new Vector3 (20, 0, 40), new Vector3 (-20, 0, 40), new Vector3 (-20, 0, 0) };
		for (int i = 0; i < corners.Length; i++)
			Build.Obj ("Waypoint" + (i + 1), path.transform, null, corners [i]);
		GameObject car = Build.Obj ("TrafficCar", null, "TrafficCar", corners [0]);
		Build.Collide<BoxCollider> (car).size = new Vector3 (2, 1.5f, 4);
		Build.Collide<SphereCollider> (Build.Child ("TrafficCarTrigger", car.transform), true).radius = 4;
		car.AddComponent<Rigidbody> ().isKinematic = true;
		TrafficAI ai = car.AddComponent<TrafficAI> ();
		ai.path = path.transform;
		ai.speed = 6;
		Wheels (car.transform);

		// A second car on the same loop, asleep until it becomes visible.
		GameObject parked = Build.Obj ("ParkedCar", null, "Car", corners [2]);
		Build.Collide<BoxCollider> (parked).size = new Vector3 (2, 1.5f, 4);
		parked.AddComponent<Rigidbody> ().isKinematic = true;
		TrafficAI parkedAi = parked.AddComponent<TrafficAI> ();
		parkedAi.path = path.transform;
		parkedAi.speed = 6;
		parkedAi.currentWaypointIndex = 3;
		GameObject carRend = Build.Child ("Renderer", parked.transform);
		carRend.AddComponent<MeshRenderer> ();
		carRend.AddComponent<RendererBasedOptimizationCars> ();
		Wheels (parked.transform);

		GameObject points = Build.Obj ("CarWaypoints");
		for (int i = 0; i < 3; i++) {
			GameObject wp = Build.Obj ("CarWaypoint" + (i + 1), points.transform, "Waypoint", new Vector3 (-40, 0, i * 30f));
			Build.Collide<BoxCollider> (wp, true);
		}
		GameObject pathCar = Build.Obj ("PathCar", null, "Car", new Vector3 (-40, 0, -20));
		Build.Collide<BoxCollider> (pathCar).size = new Vector3 (2, 1.5f, 4);
		pathCar.AddComponent<Rigidbody> ().isKinematic = true;
		pathCar.AddComponent<CarMove> ().PointsParent = points;
		Wheels (pathCar.transform);
	}

	static void Wheels (Transform car)
	{
		for (int i = 0; i < 2; i++) {
			GameObject wheel = Build.Child (i == 0 ? "WheelFront" : "WheelBack", car, 0, 0.4f, i == 0 ? 1.5f : -1.5f);
			wheel.AddComponent<WheelRotate> ();
			wheel.AddComponent<RotateBehaviour> ().RotationAmount = new Vector3 (360, 0, 0);
		}
	}

	static void BuildWeather ()
	{
		Build.Obj ("Rain", null, null, new Vector3 (0, 20, 3)).AddComponent<RainPositionController> ();
		Build.Obj ("LightningPos", null, "LightningPos", new Vector3 (10, 30, 10));
		Build.Obj ("Thunder", null, null, new Vector3 (0, 30, 0)).AddComponent<ThunderRotation> ();
	}
}
