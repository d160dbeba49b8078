// Part of the stand-in for the Unity player: the gameplay prefabs of Resources/ as code — the uGUIMenus popups
// of a level (pause, complete, fail, skip, rate us, mission text) with their listeners and named buttons, the
// effects whose components a script reads, and the enemies LevelConfigurationManager spawns.
using UnityEngine;
using UnityEngine.UI;

public static class GameplayPrefabs
{
	public static void Register ()
	{
		EngineHost.RegisterPrefab ("uGUIMenus/PauseMenu", PauseMenu);
		EngineHost.RegisterPrefab ("uGUIMenus/LevelComplete", LevelComplete);
		EngineHost.RegisterPrefab ("uGUIMenus/LevelFail", LevelFail);
		EngineHost.RegisterPrefab ("uGUIMenus/LevelSkip", LevelSkip);
		EngineHost.RegisterPrefab ("uGUIMenus/RateUsConfirmation", RateUsConfirmation);
		EngineHost.RegisterPrefab ("uGUIMenus/LevelRateUs", LevelRateUs);
		EngineHost.RegisterPrefab ("uGUIMenus/MissionTypeWriter", MissionTypeWriter);

		EngineHost.RegisterPrefab ("Effects/HitEffect", () => Effect ("HitEffect", true));
		EngineHost.RegisterPrefab ("Effects/LionClone", LionClone);
		EngineHost.RegisterPrefab ("Effects/Spell2Attack", Spell2Attack);
		EngineHost.RegisterPrefab ("Effects/BulletFire", () => PlayerShot ("BulletFire", 4));
		EngineHost.RegisterPrefab ("Effects/MissleFire", () => PlayerShot ("MissleFire", 5));
		EngineHost.RegisterPrefab ("Effects/MouthBlast", () => PlayerShot ("MouthBlast", 4));
		EngineHost.RegisterPrefab ("Effects/Fireball1", () => PlayerShot ("Fireball1", 4));
		EngineHost.RegisterPrefab ("Effects/TankShell", () => EnemyShot ("TankShell"));
		EngineHost.RegisterPrefab ("Effects/SoldierBullet", SoldierBullet);
		EngineHost.RegisterPrefab ("Single Joystick", SingleJoystick);
		EngineHost.RegisterPrefab ("Effects/Explosion", Explosion);
		EngineHost.RegisterPrefab ("Effects/FX_Explosion_Rubble", Rubble);
		EngineHost.RegisterPrefab ("Effects/Sparks", Sparks);
		EngineHost.RegisterPrefab ("Effects/Effect7", Effect7);

		EngineHost.RegisterPrefab ("Enemies/RockMan-SuperVillian", () => SuperVillian ("RockMan-SuperVillian"));
		EngineHost.RegisterPrefab ("Enemies/ThunderMan-SuperVillian", () => SuperVillian ("ThunderMan-SuperVillian"));
		EngineHost.RegisterPrefab ("Enemies/FiringRobot", FiringRobot);
		EngineHost.RegisterPrefab ("Enemies/Soldier", Soldier);
		EngineHost.RegisterPrefab ("Enemies/PoliceCar", PoliceCar);
	}

	// ---------- uGUIMenus ----------

	// Pause (tag LevelExit): Resume and Cancel close it, Restart reloads the level, Home goes to the menu.
	static GameObject PauseMenu ()
	{
		GameObject root = Build.Menu ("PauseMenu", "LevelExit");
		LevelExitListener listener = root.AddComponent<LevelExitListener> ();
		Transform t = root.transform;
		Build.Label ("lbl_Paused", t, "Paused");
		Build.Button ("btn_Resume", t, listener, "OnResumeClick");
		Build.Button ("btn_Cancel", t, listener, "OnCancelClick");
		Build.Button ("btn_Restart", t, listener, "OnRestartClick");
		Build.Button ("btn_Home", t, listener, "OnHomeClick");
		return root;
	}

	static GameObject LevelComplete ()
	{
		GameObject root = Build.Menu ("LevelComplete", "LevelComplete");
		LevelCompleteListener listener = root.AddComponent<LevelCompleteListener> ();
		Transform t = root.transform;
		Build.Label ("lbl_LevelComplete", t, "Level Complete");
		listener.btnNext = Build.Button ("btnNext", t, listener, "onNextBtnClick");
		listener.btn_Home = Build.Button ("btn_Home", t, listener, "onHomeBtnClick");
		listener.btn_retry = Build.Button ("btn_retry", t, listener, "onRetryBtnClick");
		return root;
	}

	static GameObject LevelFail ()
	{
		GameObject root = Build.Menu ("LevelFail", "LevelFail");
		LevelFailListener listener = root.AddComponent<LevelFailListener> ();
		Transform t = root.transform;
		Build.Label ("lbl_LevelFail", t, "Level Failed");
		Build.Button ("btn_Home", t, listener, "onHomeBtnClick");
		Build.Button ("btn_Retry", t, listener, "onRetryBtnClick");
		Build.Button ("btn_Skip", t, listener, "onSkipBtnClick");
		return root;
	}

	static GameObject LevelSkip ()
	{
		GameObject root = Build.Menu ("LevelSkip", "LevelSkip");
		LockedLevelSkip listener = root.AddComponent<LockedLevelSkip> ();
		Transform t = root.transform;
		Build.Label ("lbl_Message", t, "Skip this level for 200 coins?");
		Build.Button ("btn_Yes", t, listener, "onBtnYes");
		Build.Button ("btn_Cancel", t, listener, "OnBtnCancel");
		return root;
	}

	static GameObject RateUsConfirmation ()
	{
		GameObject root = Build.Menu ("RateUsConfirmation", "RateUsConfirmation");
		RateUsConfirmationListener listener = root.AddComponent<RateUsConfirmationListener> ();
		Transform t = root.transform;
		Build.Label ("lbl_Message", t, "Do you like the game?");
		Build.Button ("btn_Yes", t, listener, "onBtnYes");
		Build.Button ("btn_No", t, listener, "onBtnNo");
		return root;
	}

	// Rate us (tag RateUs): stars btn_Star1..5 (LevelRateUsListener, toggles in StarsPanel), Never, Later; and
	// the star variant btn_Rate1..5 (RateUsContoller, FilledStars/EmptyStars images).
	static GameObject LevelRateUs ()
	{
		GameObject root = Build.Menu ("LevelRateUs", "RateUs");
		Transform t = root.transform;
		GameObject stars = Build.Obj ("StarsPanel", t, "StarsPanel");
		stars.AddComponent<RectTransform> ();
		for (int i = 1; i <= 5; i++) {
			GameObject star = Build.Obj ("Image" + i, stars.transform);
			star.AddComponent<RectTransform> ();
			star.AddComponent<Toggle> ().isOn = false;
		}
		for (int i = 1; i <= 5; i++)
			Build.ButtonWithListener<LevelRateUsListener> ("btn_Star" + i, t, "BtnOnClick");
		Build.ButtonWithListener<LevelRateUsListener> ("btn_Never", t, "BtnOnClick");
		Build.ButtonWithListener<LevelRateUsListener> ("btn_Later", t, "BtnOnClick");

		GameObject rating = Build.Obj ("StarRating", t);
		rating.AddComponent<RectTransform> ();
		GameObject filled = Build.Obj ("FilledStars", rating.transform);
		GameObject empty = Build.Obj ("EmptyStars", rating.transform);
		for (int i = 1; i <= 5; i++) {
			Build.Obj ("Image" + i, filled.transform).AddComponent<Image> ().gameObject.SetActive (false);
			Build.Obj ("Image" + i, empty.transform).AddComponent<Image> ();
		}
		for (int i = 1; i <= 5; i++)
			Build.ButtonWithListener<RateUsContoller> ("btn_Rate" + i, rating.transform, "BtnOnClick");
		return root;
	}

	static GameObject MissionTypeWriter ()
	{
		GameObject root = Build.Menu ("MissionTypeWriter", null);
		MissionTypeWriterController controller = root.AddComponent<MissionTypeWriterController> ();
		Text text = Build.Label ("txt_Mission", root.transform);
		Build.SetField (controller, "levelPrintText", text);
		Build.Button ("btn_Skip", root.transform, controller, "onBtnClick");
		return root;
	}

	// ---------- Effects ----------

	static GameObject Effect (string name, bool particles)
	{
		GameObject go = Build.Obj (name);
		if (particles)
			go.AddComponent<ParticleSystem> ();
		return go;
	}

	// A car's explosion: pushes the bodies around it, a flash fading out, particles that stop after 3 s.
	static GameObject Explosion ()
	{
		GameObject go = Effect ("Explosion", true);
		go.AddComponent<StopParticles> ();
		go.AddComponent<Light> ().intensity = 8;
		go.AddComponent<FlashLight> ();
		Explosion explosion = go.AddComponent<Explosion> ();
		explosion.Force = 500;
		explosion.Radius = 10;
		explosion.Sounds = new[] { Resources.Load<AudioClip> ("Sounds/Explosion") };
		go.AddComponent<destroyAfter> ().secondsToDestroy = 5;
		return go;
	}

	// A collapsing building's rubble: looping smoke children, removed with their parent's particles.
	static GameObject Rubble ()
	{
		GameObject go = Effect ("FX_Explosion_Rubble", true);
		go.AddComponent<ParticlesLooping> ();
		Build.Obj ("Smoke", go.transform).AddComponent<ParticleSystem> ();
		Build.Obj ("Debris", go.transform).AddComponent<ParticleSystem> ();
		go.AddComponent<DestroyChildParticles> ();
		return go;
	}

	static GameObject Sparks ()
	{
		GameObject go = Effect ("Sparks", true);
		go.AddComponent<DestroyParticles> ();
		return go;
	}

	// The punch effect: a spinning ring whose children are set free as it lands.
	static GameObject Effect7 ()
	{
		GameObject go = Effect ("Effect7", true);
		go.AddComponent<RotateEffect> ();
		GameObject holder = Build.Obj ("Ring", go.transform);
		Build.Obj ("Flare", holder.transform).AddComponent<ParticleSystem> ();
		holder.AddComponent<RemoveChilds> ();
		go.AddComponent<destroyAfter> ().secondsToDestroy = 2;
		return go;
	}

	static GameObject LionClone ()
	{
		GameObject go = Build.Obj ("LionClone");
		go.AddComponent<TwinLionAttack> ();
		Build.Obj ("EmptyBody", go.transform).transform.localPosition = new Vector3 (0, 2, 0);
		return go;
	}

	static GameObject Spell2Attack ()
	{
		GameObject go = Build.Obj ("Spell2Attack");
		go.AddComponent<EffectSettings> ();
		return go;
	}

	// The player's bullets and missiles: MoverBullet flies them and scores what they hit.
	static GameObject PlayerShot (string name, int lifetime)
	{
		GameObject go = Build.Obj (name);
		go.AddComponent<SphereCollider> ().isTrigger = true;
		go.AddComponent<Rigidbody> ().useGravity = false;
		go.AddComponent<MoverBullet> ().Lifetime = lifetime;
		return go;
	}

	// An enemy shot (tag Bullet): HealthController takes health when it reaches the player.
	static GameObject EnemyShot (string name)
	{
		GameObject go = Build.Obj (name, null, "Bullet");
		go.AddComponent<SphereCollider> ().isTrigger = true;
		go.AddComponent<Rigidbody> ().useGravity = false;
		go.AddComponent<destroyAfter> ().secondsToDestroy = 5;
		return go;
	}

	static GameObject SoldierBullet ()
	{
		GameObject go = EnemyShot ("SoldierBullet");
		go.AddComponent<BehaviorDesigner.Runtime.Tactical.Bullet> ();
		return go;
	}

	static GameObject SingleJoystick ()
	{
		GameObject go = Build.Obj ("Single Joystick", null, "Single Joystick");
		go.AddComponent<GUITexture> ();
		return go;
	}

	// ---------- Enemies ----------

	// A super villain (tag SuperVillian): chases the player inside 100 units, hits inside 4 every 3 s.
	public static GameObject SuperVillian (string name)
	{
		GameObject go = Build.Obj (name, null, "SuperVillian");
		Build.Collide<CapsuleCollider> (go);
		go.AddComponent<Rigidbody> ().isKinematic = true;
		Animator animator = go.AddComponent<Animator> ();
		animator.AddStateBehaviour ("Run", ScriptableObject.CreateInstance<RunForNPC> ());
		animator.AddStateBehaviour ("Death", ScriptableObject.CreateInstance<Death> ());
		NavMeshAgent agent = go.AddComponent<NavMeshAgent> ();
		agent.speed = 3.5f;
		agent.stoppingDistance = 2;
		Build.Obj ("hit_effect_transform", go.transform).transform.localPosition = new Vector3 (0, 1.5f, 0.5f);
		GameObject ragdoll = Build.Obj ("Ragdoll", go.transform);
		ragdoll.AddComponent<Rigidbody> ();
		ragdoll.SetActive (false);
		go.AddComponent<RagdollObjectRefrence> ().ragdollRefrence = ragdoll;
		NPCSuperVillian villian = go.AddComponent<NPCSuperVillian> ();
		villian.hit_effects = new[] { (GameObject)Resources.Load ("Effects/HitEffect1") };
		return go;
	}

	// A firing robot (tag Robot): runs at and shoots the player while it is inside its RobotEye trigger.
	public static GameObject FiringRobot ()
	{
		GameObject go = Build.Obj ("FiringRobot", null, "Robot");
		Build.Collide<CapsuleCollider> (go);
		go.AddComponent<Rigidbody> ().isKinematic = true;
		NavMeshAgent agent = go.AddComponent<NavMeshAgent> ();
		agent.speed = 3;
		agent.stoppingDistance = 6;
		go.AddComponent<AudioSource> ().clip = Resources.Load<AudioClip> ("Sounds/RobotGun");
		Animation animation = go.AddComponent<Animation> ();
		// The model's Animator: a robot knocked down by a spell or squash attack gets its "Die" flag.
		go.AddComponent<Animator> ();
		Transform t = go.transform;
		GameObject gunLeft = Build.Obj ("GunLeft", t);
		GameObject gunRight = Build.Obj ("GunRight", t);
		NPCRobotMovement movement = go.AddComponent<NPCRobotMovement> ();
		movement.animation = animation;
		movement.shootPosition = Build.Obj ("shootPosition", gunLeft.transform).transform;
		movement.shootPosition1 = Build.Obj ("shootPosition1", gunRight.transform).transform;
		movement.shootPosition1.localPosition = new Vector3 (0, 1.5f, 1);
		movement.ShootEffect = Build.Obj ("ShootEffect", gunLeft.transform);
		movement.ShootEffect2 = Build.Obj ("ShootEffect2", gunRight.transform);
		movement.ShootEffect.SetActive (false);
		movement.ShootEffect2.SetActive (false);
		movement.gunsAnimationComponent = new[] { gunLeft.AddComponent<Animation> (), gunRight.AddComponent<Animation> () };
		go.AddComponent<EnemyHealthController> ().health = 100;
		GameObject eye = Build.Obj ("RobotEye", t);
		eye.AddComponent<SphereCollider> ().isTrigger = true;
		eye.GetComponent<SphereCollider> ().radius = 15;
		eye.AddComponent<RobotEye> ();
		return go;
	}

	// A soldier (tag Enemy): wanders, aims and shoots the player inside 5 units once firing.
	static GameObject Soldier ()
	{
		GameObject go = Build.Obj ("Soldier", null, "Enemy");
		Build.Collide<CapsuleCollider> (go);
		go.AddComponent<Rigidbody> ().isKinematic = true;
		Animator animator = go.AddComponent<Animator> ();
		animator.AddStateBehaviour ("Walk", ScriptableObject.CreateInstance<WalkForNPC> ());
		animator.AddStateBehaviour ("Run", ScriptableObject.CreateInstance<RunForNPC> ());
		go.AddComponent<NavMeshAgent> ().speed = 2;
		go.AddComponent<WanderingAI> ();
		go.AddComponent<NPCAnimationController> ();
		Transform t = go.transform;
		GameObject gun = Build.Obj ("Gun", t);
		gun.AddComponent<BoxCollider> ().enabled = false;
		gun.AddComponent<Rigidbody> ().isKinematic = true;
		ShooterController shooter = go.AddComponent<ShooterController> ();
		shooter.isFire = true;
		shooter.bullet = (GameObject)Resources.Load ("Effects/SoldierBullet");
		shooter.bulletPosition = Build.Obj ("bulletPosition", gun.transform).transform;
		Build.SetField (shooter, "Gun", gun);
		Build.SetField (shooter, "gunShotEffect", Build.Obj ("GunShotEffect", gun.transform).AddComponent<ParticleSystem> ());
		// The shoot clip loops while IsShoot is set, a shot every half second.
		SceneExtras.Clip (go, "IsShoot", "Shoot", "FireAnimationEvent", 0.5f).loop = true;
		return go;
	}

	// A police car (tag TrafficCar): drives at the player and lets its policeman out inside DetectionDistance.
	static GameObject PoliceCar ()
	{
		GameObject go = Build.Obj ("PoliceCar", null, "TrafficCar");
		go.AddComponent<BoxCollider> ().size = new Vector3 (2, 1.5f, 4);
		go.AddComponent<Rigidbody> ().isKinematic = true;
		go.AddComponent<NavMeshAgent> ().speed = 6;
		PoliceCarAi ai = go.AddComponent<PoliceCarAi> ();
		ai.DetectionDistance = 10;
		GameObject policeMan = GameplayScene.Human ("PoliceMan", Vector3.zero);
		policeMan.transform.SetParent (go.transform, false);
		policeMan.transform.localPosition = new Vector3 (1.5f, 0, 0);
		policeMan.SetActive (false);
		ai.PoliceMan = policeMan;
		return go;
	}
}
