// Part of the stand-in for the Unity player: the start. Registers the two scenes and the prefabs, loads MenuScene,
// runs frames of 0.02 s and plays the user's part from commands on standard input (click, buttons, joystick, event,
// play, touch, leave, key, wait, state); every log line, error, opened address, played clip and scene load is printed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	// The popups and menus the scripts load from Resources/uGUIMenus, for the state's "ui" line.
	static readonly string[] UiMenus = {
		"MainMenu", "PlayerSelectionMenu", "LevelSelectionMenu", "LevelSettings", "StoreMenu", "MoreGamesPopUp",
		"DecorateHomePopup", "LockedTextureVideo", "LockedLevelSkipCoinVideo", "LevelOutOfCoins", "LevelThankyou",
		"Loading", "PauseMenu", "LevelComplete", "LevelFail", "LevelSkip", "RateUsConfirmation", "LevelRateUs",
		"MissionTypeWriter"
	};

	static int Main (string[] args)
	{
		string saveDir = "save";
		for (int i = 0; i < args.Length; i++) {
			if (args[i] == "--save" && i + 1 < args.Length)
				saveDir = args[++i];
			else {
				Console.Error.WriteLine ("usage: Host [--save DIR]");
				return 2;
			}
		}
		Setup (saveDir);
		string line;
		while ((line = Console.ReadLine ()) != null)
			Execute (line);
		EngineHost.Quit ();
		return 0;
	}

	/// <summary>Starts the player: a fresh runtime saving to saveDir, every scene and prefab registered, MenuScene
	/// loaded and its first frame run.</summary>
	public static void Setup (string saveDir)
	{
		EngineHost.Reset (saveDir);
		// The game's data folder holds the Desktop folder that ScreenShot writes into.
		System.IO.Directory.CreateDirectory (System.IO.Path.Combine (Application.dataPath, "Desktop"));
		UserPrefs.Load ();
		MenuScene.Register ();
		MenuPrefabs.Register ();
		GameplayScene.Register ();
		GameplayPrefabs.Register ();
		EngineHost.LoadScene ("MenuScene");
		EngineHost.Step ();
	}

	/// <summary>Runs one command line; returns every line printed meanwhile (its own answer and the game's log).</summary>
	public static List<string> Execute (string line)
	{
		List<string> printed = new List<string> ();
		Action<string> collect = printed.Add;
		EngineHost.Output += collect;
		try {
			// Words, or a name with spaces in double quotes.
			Run (Regex.Matches (line, "\"([^\"]*)\"|\\S+").Select (m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray ());
		} catch (Exception e) {
			Print ("Error: host: " + e.Message);
		} finally {
			EngineHost.Output -= collect;
		}
		return printed;
	}

	static void Print (string line)
	{
		EngineHost.Write (line);
	}

	static void Run (string[] w)
	{
		if (w.Length == 0)
			return;
		string arg1 = w.Length > 1 ? w[1] : null;
		string arg2 = w.Length > 2 ? w[2] : null;
		switch (w[0].ToLowerInvariant ()) {
		case "click":
			Click (arg1);
			break;
		case "buttons":
			Print ("buttons: " + string.Join (", ", ButtonNames ()));
			break;
		case "joystick":
			Joystick (new Vector2 (Number (arg1), Number (arg2)));
			break;
		case "event":
			AnimationEvent (arg1, arg2);
			break;
		case "play":
			Play (arg1, w.Length > 2 ? string.Join (" ", w, 2, w.Length - 2) : null);
			break;
		case "touch":
			Contact (arg1, arg2, true);
			break;
		case "leave":
			Contact (arg1, arg2, false);
			break;
		case "key":
			EngineHost.PressKey (Key (arg1));
			EngineHost.Step ();
			break;
		case "wait":
			EngineHost.Run (Number (arg1));
			break;
		case "state":
			foreach (string s in StateLines ())
				Print (s);
			break;
		default:
			Print ("Unknown command: " + w[0] + " (click, buttons, joystick, event, play, touch, leave, key, wait, state)");
			break;
		}
	}

	static float Number (string s)
	{
		if (s == null)
			throw new ArgumentException ("a number is missing");
		return float.Parse (s, CultureInfo.InvariantCulture);
	}

	// ---- click and buttons ----

	// The active buttons, the newest (topmost) last.
	static List<Button> ActiveButtons ()
	{
		List<Button> found = new List<Button> ();
		foreach (Button b in UnityEngine.Object.FindObjectsOfType<Button> ())
			if (b.isActiveAndEnabled)
				found.Add (b);
		return found;
	}

	public static List<string> ButtonNames ()
	{
		List<string> names = new List<string> ();
		foreach (Button b in ActiveButtons ())
			names.Add (b.IsInteractable () ? b.name : b.name + " (not interactable)");
		return names;
	}

	static void Click (string name)
	{
		Button target = null;
		foreach (Button b in ActiveButtons ())
			if (b.name == name)
				target = b;
		if (target == null) {
			Print ("click: no active button " + name);
			return;
		}
		if (!target.IsInteractable ()) {
			Print ("click: " + name + " is not interactable");
			return;
		}
		target.onClick.Invoke ();
		EngineHost.Step ();
	}

	// ---- joystick, animation events, animator states ----

	static void Joystick (Vector2 position)
	{
		List<EasyMobileJoystick> sticks = new List<EasyMobileJoystick> (UnityEngine.Object.FindObjectsOfType<EasyMobileJoystick> ());
		References references = SingletonForScripts<References>.Instance;
		if (references != null && references.Joystick != null && !sticks.Contains (references.Joystick))
			sticks.Add (references.Joystick);
		if (sticks.Count == 0) {
			Print ("joystick: no joystick in this scene");
			return;
		}
		// A finger on the screen: the touch begins when the stick is taken and ends when it is let go.
		if ((sticks[0].position == Vector2.zero) != (position == Vector2.zero))
			EngineHost.SetTouches (new Touch { position = new Vector2 (150f, 150f), phase = position == Vector2.zero ? TouchPhase.Ended : TouchPhase.Began });
		foreach (EasyMobileJoystick stick in sticks)
			stick.position = position;
		EngineHost.Step ();
	}

	static GameObject Form (string command)
	{
		GameObject form = GameplayScene.ActiveForm ();
		if (form == null)
			Print (command + ": no active player form");
		return form;
	}

	// To the active form, or to the active object named, as its clip would.
	static void AnimationEvent (string name, string objectName)
	{
		GameObject target = objectName == null ? Form ("event") : GameObject.Find (objectName);
		if (target == null && objectName != null)
			Print ("event: no active object " + objectName);
		if (target == null || name == null)
			return;
		if (!HasReceiver (target, name)) {
			Print ("event: " + target.name + " has no receiver for " + name);
			return;
		}
		target.SendMessage (name, SendMessageOptions.DontRequireReceiver);
		EngineHost.Step ();
	}

	static bool HasReceiver (GameObject go, string method)
	{
		foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour> ())
			for (Type t = mb.GetType (); t != null && t != typeof (MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == method && m.GetParameters ().Length <= 1)
						return true;
		return false;
	}

	// The active form's Animator, or the one of the active object named, as an NPC's controller would.
	static void Play (string state, string name)
	{
		GameObject form = name == null ? Form ("play") : GameObject.Find (name);
		if (form == null && name != null)
			Print ("play: no active object " + name);
		if (form == null || state == null)
			return;
		form.GetComponent<Animator> ().Play (state);
		EngineHost.Step ();
	}

	// ---- touch and leave ----

	static void Contact (string nameA, string nameB, bool enter)
	{
		GameObject a = GameObject.Find (nameA ?? ""), b = GameObject.Find (nameB ?? "");
		if (a == null || b == null) {
			Print ((enter ? "touch" : "leave") + ": no active object " + (a == null ? nameA : nameB));
			return;
		}
		Collider ca = ColliderOf (a), cb = ColliderOf (b);
		if (ca == null || cb == null) {
			Print ((enter ? "touch" : "leave") + ": " + (ca == null ? nameA : nameB) + " has no collider");
			return;
		}
		// As the physics engine: no contact for a disabled collider or a pair told to ignore each other.
		if (!ca.enabled || !cb.enabled || Physics.GetIgnoreCollision (ca, cb)) {
			Print ((enter ? "touch" : "leave") + ": " + nameA + " and " + nameB + " do not collide");
			return;
		}
		bool trigger = ca.isTrigger || cb.isTrigger;
		if (!enter) {
			Send (ca, "OnTriggerExit", cb);
			Send (cb, "OnTriggerExit", ca);
		} else if (trigger) {
			Send (ca, "OnTriggerEnter", cb);
			Send (cb, "OnTriggerEnter", ca);
			Send (ca, "OnTriggerStay", cb);
			Send (cb, "OnTriggerStay", ca);
		} else {
			Send (ca, "OnCollisionEnter", new Collision (cb));
			Send (cb, "OnCollisionEnter", new Collision (ca));
			// A CharacterController walking into a collider: OnControllerColliderHit to the controller's object.
			if (ca is CharacterController)
				a.SendMessage ("OnControllerColliderHit", new ControllerColliderHit ((CharacterController)ca, cb), SendMessageOptions.DontRequireReceiver);
			if (cb is CharacterController)
				b.SendMessage ("OnControllerColliderHit", new ControllerColliderHit ((CharacterController)cb, ca), SendMessageOptions.DontRequireReceiver);
		}
		EngineHost.Step ();
	}

	static Collider ColliderOf (GameObject go)
	{
		Collider c = go.GetComponent<Collider> ();
		return c != null ? c : go.GetComponentInChildren<Collider> ();
	}

	// As the physics engine does: to the collider's object, and to its rigidbody's object when that is another one.
	static void Send (Collider self, string message, object other)
	{
		if (self == null || !self.gameObject.activeInHierarchy)
			return;
		self.gameObject.SendMessage (message, other, SendMessageOptions.DontRequireReceiver);
		Rigidbody body = self.attachedRigidbody;
		if (body != null && body.gameObject != self.gameObject && body.gameObject.activeInHierarchy)
			body.gameObject.SendMessage (message, other, SendMessageOptions.DontRequireReceiver);
	}

	static KeyCode Key (string name)
	{
		if (string.IsNullOrEmpty (name))
			throw new ArgumentException ("a key is missing");
		if (name.Length == 1 && char.IsDigit (name[0]))
			return (KeyCode)Enum.Parse (typeof (KeyCode), "Alpha" + name);
		return (KeyCode)Enum.Parse (typeof (KeyCode), name, true);
	}

	// ---- state ----

	/// <summary>The "key: value" lines of the state command.</summary>
	public static List<string> StateLines ()
	{
		GameManager game = SingeltonBase<GameManager>.Instance;
		List<string> lines = new List<string> ();
		lines.Add ("scene: " + Application.loadedLevelName);
		lines.Add ("state: " + game.GetCurrentGameState ());
		lines.Add ("previous: " + game.GetPreviousGameState ());
		lines.Add ("timescale: " + Time.timeScale.ToString (CultureInfo.InvariantCulture));
		lines.Add ("level: " + UserPrefs.currentLevel);
		lines.Add ("episode: " + UserPrefs.currentEpisode);
		lines.Add ("coins: " + UserPrefs.totalCoins);
		lines.Add ("sound: " + (UserPrefs.isSound ? "on" : "off"));
		lines.Add ("music: " + (UserPrefs.isMusic ? "on" : "off"));
		lines.Add ("robo: " + Flag (UserPrefs.isRobo));
		lines.Add ("tutorial: " + (UserPrefs.isTutorialFinished ? "finished" : "not finished"));
		lines.Add ("rated: " + Flag (UserPrefs.isRatesUS));
		lines.Add ("unlockedLevels: " + string.Join (",", UserPrefs.unlockLevelsArrays));
		List<string> players = new List<string> ();
		for (int i = 0; i < UserPrefs.playerUnlockArray.Length; i++)
			if (UserPrefs.playerUnlockArray[i])
				players.Add (i.ToString ());
		lines.Add ("unlockedPlayers: " + string.Join (",", players));
		lines.Add ("currentPlayer: " + UserPrefs.currentPlayer);
		lines.Add ("points: " + Variables.points);
		int level = Mathf.Clamp (UserPrefs.currentLevel, 0, Constants.LevelTargetPoints.Length - 1);
		lines.Add ("target: " + Constants.LevelTargetPoints[level]);
		EventHandlerHUD hud = UnityEngine.Object.FindObjectOfType<EventHandlerHUD> ();
		lines.Add ("prey: " + (hud != null && hud.preyCountLabel != null ? hud.preyCountLabel.text : "-"));
		GameObject health = GameObject.Find ("bar_PlayerHealthFill");
		Image bar = health != null ? health.GetComponent<Image> () : null;
		lines.Add ("health: " + (bar != null ? bar.fillAmount.ToString ("0.##", CultureInfo.InvariantCulture) : "-"));
		lines.Add ("ui: " + string.Join (", ", OpenMenus ()));
		return lines;
	}

	static string Flag (bool value)
	{
		return value ? "true" : "false";
	}

	/// <summary>The names of the active menus and popups loaded from uGUIMenus, oldest first.</summary>
	public static List<string> OpenMenus ()
	{
		List<string> names = new List<string> ();
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform> ()) {
			if (t.parent != null || !t.name.EndsWith ("(Clone)"))
				continue;
			string name = t.name.Substring (0, t.name.Length - "(Clone)".Length).Trim ();
			if (Array.IndexOf (UiMenus, name) >= 0)
				names.Add (name);
		}
		return names;
	}
}
