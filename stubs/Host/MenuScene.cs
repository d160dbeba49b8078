// Part of the stand-in for the Unity player: the content of the "MenuScene" scene (build index 0) as code — the
// camera, the menu starter, the fade overlay, the reward manager, the Referrer, tracking, and the menu showcase
// (the running hero, the robot that shifts, the walking player, mermaid, whale and the player selection model),
// with the names, tags and inspector fields the menu scripts look up.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class MenuScene
{
	public static void Register ()
	{
		EngineHost.RegisterScene ("MenuScene", 0, BuildScene);
	}

	static void BuildScene ()
	{
		Build.Obj ("Directional Light").AddComponent<Light> ();
		Transform camera = BuildCamera ();

		// Opens the menu of the current state and starts the menu music.
		Build.Add<SwitchScene> ("SwitchScene");
		Build.Add<RewardManager> ("RewardManager");
		Build.Add<TapStreamManager> ("TapStreamManager");
		Build.Add<PlayMovie> ("IntroMovie");

		GameObject referrer = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Referrer"));
		referrer.name = "Referrer";

		GameObject fade = Build.Obj ("FaddingMenu");
		fade.AddComponent<RectTransform> ();
		fade.AddComponent<Canvas> ();
		fade.AddComponent<Image> ();
		CanvasGroup group = fade.AddComponent<CanvasGroup> ();
		group.alpha = 0f;
		group.blocksRaycasts = false;
		fade.AddComponent<FaddingMenu> ();

		BuildHeroSequence (camera);
		BuildRoboShowcase ();
		BuildWalkers ();
		BuildSelectionPlayer ();
		SceneExtras.Menu ();
	}

	static Transform BuildCamera ()
	{
		GameObject go = Build.Obj ("Main Camera", null, "MainCamera", new Vector3 (0f, 3f, -10f));
		go.AddComponent<Camera> ();
		// MenuDinoAttack's stomp shakes it; the controller starts its drift after 3 s.
		go.AddComponent<ObjectShake> ().enabled = false;
		TranslateObject drift = go.AddComponent<TranslateObject> ();
		drift.TranslationAmount = new Vector3 (0f, 0f, 1f);
		drift.enabled = false;
		go.AddComponent<MainMenuCameraController> ();
		go.AddComponent<ScreenShot> ();
		return go.transform;
	}

	// MainMenuSequence: the hero runs forward, the camera cuts through six points, the spell attack knocks the props.
	static void BuildHeroSequence (Transform camera)
	{
		GameObject hero = Build.Obj ("MenuHero", null, null, new Vector3 (0f, 0f, 20f));
		hero.AddComponent<Animator> ();
		hero.AddComponent<Rigidbody> ().isKinematic = true;
		hero.AddComponent<CapsuleCollider> ();
		MainMenuSequence sequence = hero.AddComponent<MainMenuSequence> ();
		GameObject spell = Build.Child ("SpellAttackEffect", hero.transform);
		spell.AddComponent<ParticleSystem> ();
		spell.SetActive (false);
		sequence.SpellAttackEffect = spell;
		sequence.mainCamera = camera;

		Transform points = Build.Obj ("CameraPoints").transform;
		sequence.CameraPoints = new Transform[6];
		for (int i = 0; i < 6; i++)
			sequence.CameraPoints[i] = Build.Child ("CameraPoint" + i, points, 5f - 2f * i, 3f, 10f + 10f * i).transform;

		// Props where the hero's run ends (about z 86 when it attacks), tagged as its attack looks for them.
		string[] tags = { "Tree", "TrafficLights", "Lights", "Bench", "MailBox", "Hydrant", "Fences", "Bush" };
		Transform props = Build.Obj ("MenuProps").transform;
		for (int i = 0; i < tags.Length; i++)
			Build.Child (tags[i], props, i % 2 == 0 ? -4f : 4f, 0f, 60f + 4f * i, tags[i]).AddComponent<BoxCollider> ();
	}

	// RoboMenu: the robot walks to its point, shifts to the dinosaur, attacks twice and shifts back.
	static void BuildRoboShowcase ()
	{
		Transform point = Build.Obj ("RoboPoint", null, null, new Vector3 (-20f, 0f, 10f)).transform;
		GameObject robo = Build.Obj ("MenuRobo", null, null, new Vector3 (-20f, 0f, 0f));
		robo.AddComponent<NavMeshAgent> ();
		PlayerController pc = robo.AddComponent<PlayerController> ();
		pc.IsMainMenu = true;
		pc.Robo = Form ("Robo", robo.transform, pc, true);
		pc.Dino = Form ("Dino", robo.transform, pc, false);
		pc.shift = Form ("Shift", robo.transform, pc, false);
		robo.AddComponent<RoboMenu> ().Point = point;

		// The dinosaur's stomp ragdolls the robot standing in front of it.
		GameObject victim = Build.Obj ("MenuRoboVictim", null, null, new Vector3 (-20f, 0f, 14f));
		RagdollObjectRefrence ragdoll = victim.AddComponent<RagdollObjectRefrence> ();
		ragdoll.isMenu = true;
		GameObject body = Build.Child ("RoboRagdoll", victim.transform);
		body.AddComponent<Rigidbody> ();
		body.SetActive (false);
		ragdoll.ragdollRefrence = body;

		MenuDinoAttack attack = pc.Dino.AddComponent<MenuDinoAttack> ();
		attack.robo = victim;
		attack.FirePosition1 = Build.Child ("FirePosition1", pc.Dino.transform, 0f, 2f, 2f);
		pc.Dino.AddComponent<MenuPlayerSound> ();
	}

	// A form of the menu robot: an Animator and the shift animation's events.
	static GameObject Form (string name, Transform parent, PlayerController pc, bool active)
	{
		GameObject go = Build.Child (name, parent);
		go.AddComponent<Animator> ();
		go.AddComponent<AnimatorShiftCall> ().PC = pc;
		go.SetActive (active);
		return go;
	}

	// The player, mermaid and whale that start moving after their delays.
	static void BuildWalkers ()
	{
		GameObject player = Build.Obj ("MenuPlayer", null, null, new Vector3 (10f, 0f, 5f));
		player.AddComponent<Animator> ();
		TranslateObject walk = player.AddComponent<TranslateObject> ();
		walk.TranslationAmount = new Vector3 (0f, 0f, 1.5f);
		walk.enabled = false;
		player.AddComponent<MainMenuPlayerController> ();

		GameObject mermaid = Build.Obj ("Mermaid", null, null, new Vector3 (30f, -1f, 40f));
		mermaid.AddComponent<Animator> ();
		mermaid.AddComponent<TranslateObject> ().TranslationAmount = new Vector3 (0f, 0f, 2f);
		mermaid.AddComponent<RotateBehaviour> ().RotationAmount = new Vector3 (0f, 30f, 0f);
		mermaid.AddComponent<MainMenuMermaidController> ();

		Build.Add<MainMenuWhaleController> ("Whale", null, null, new Vector3 (40f, -3f, 60f));
	}

	// The player selection model: drawn with the chosen player's material; its clips' sounds play in selection only.
	static void BuildSelectionPlayer ()
	{
		PlayerChoiceHandler choice = ((GameObject)Resources.Load ("uGUIMenus/PlayerSelectionMenu")).GetComponent<PlayerChoiceHandler> ();
		GameObject player = Build.Obj ("SelectionPlayer", null, null, new Vector3 (0f, 0f, -5f));
		player.AddComponent<Animator> ();
		SkinnedMeshRenderer renderer = player.AddComponent<SkinnedMeshRenderer> ();
		renderer.sharedMaterials = new Material[] { choice.playerMaterial, choice.GunMaterial };
		Material[] materials = new Material[MenuPrefabs.Players];
		for (int i = 0; i < materials.Length; i++) {
			materials[i] = new Material (Shader.Find ("Standard"));
			materials[i].name = "Player" + i;
		}
		player.AddComponent<PlayerTextureHandler> ().material = materials;
		PlayerTextureChanger changer = player.AddComponent<PlayerTextureChanger> ();
		changer.body_materials = materials;
		changer.hair_materials = materials;
		changer.menu_player_renderer = new SkinnedMeshRenderer[] { renderer };
		player.AddComponent<MenuPlayerSound> ();
	}
}
