// Part of the stand-in for the Unity player: more content of the two scenes — in MenuScene the hero's attack clip,
// the mermaid's swim strokes and the showcase robot's shift and stomp clips; in Gameplay the shadows per device, the
// jump bases of the levels, the objects loaded after the start, an effects demo, a silhouette to find and the
// HUD-hiding event of the player's forms — and the parts the host plays for an animator clip and for the recording
// service.
using UnityEngine;

public static class SceneExtras
{
	// Called at the end of the MenuScene builder.
	public static void Menu ()
	{
		// The hero's attack (AttackFactor 7): its clip casts the spell that knocks the props.
		GameObject hero = GameObject.Find ("MenuHero");
		hero.GetComponent<Animator> ().AddStateBehaviour ("Attack", ScriptableObject.CreateInstance<mainmenuAttack> ());
		Clip (hero, "isAttack", "Attack", "SpellAttack1AnimationEvent", 0.5f);
		// The mermaid's swim clip marks its strokes.
		GameObject mermaid = GameObject.Find ("Mermaid");
		mermaid.AddComponent<AnimationEventExceptionHandler> ();
		Clip (mermaid, "IsSwim", "Swim", "startSwimStroke", 0.5f);
		// The showcase robot's shift clips end in the shift events, and the dinosaur's attack 3 is its stomp.
		PlayerController robo = GameObject.Find ("MenuRobo").GetComponent<PlayerController> ();
		Clip (robo.shift, "dino", "ShiftToDino", "shiftToRobo", 1f).trigger = true;
		Clip (robo.shift, "robo", "ShiftToRobo", "shiftToDino", 1f).trigger = true;
		Clip (robo.Dino, "attack", "Stomp", "SimpleStomp", 0.5f).value = 3;
	}

	// Called at the end of the Gameplay builder.
	public static void Gameplay ()
	{
		// Shadows as the device allows; StaticVariables holds what the device reports.
		GameObject shadows = Build.Obj ("ShadowsPerDevice");
		shadows.AddComponent<StaticVariables> ();
		ShadowsPerDevice perDevice = shadows.AddComponent<ShadowsPerDevice> ();
		perDevice.ObjectsCastingShadows = new[] { Mesh ("Building"), Mesh ("Tree") };
		perDevice.ObjectsReciveingShadows = new[] { Mesh ("Ground") };
		perDevice.Lights = new[] { GameObject.Find ("Directional Light").GetComponent<Light> () };

		// One jump base a level (0-23): the current level's stays for its first 20 s.
		Transform bases = Build.Add<JumpBaseObjectsController> ("JumpBaseObjects").transform;
		for (int i = 0; i < 24; i++)
			Build.Obj ("JumpBase" + (i + 1), bases);

		// City blocks loaded in after the start, one every half second.
		Build.Add<LoadingObjects> ("LoadingObjects").ObjectToLoad = new[] {
			(GameObject)Resources.Load ("Environment/CityBlock1"), (GameObject)Resources.Load ("Environment/CityBlock2")
		};

		// An effects demo off the road: its blast is switched off and on every 3 s, looping for 1 s each time.
		GameObject demo = Build.Add<ExplosionDemoReactivator> ("ExplosionDemo", null, null, new Vector3 (40, 0, 40)).gameObject;
		GameObject blast = Build.Obj ("DemoBlast", demo.transform);
		blast.AddComponent<ParticleSystem> ();
		blast.AddComponent<ParticlesLooping> ();

		// The silhouette of the animal to find: the player walking in opens its popup.
		GameObject cat = Build.Obj ("catSilhoutte", null, null, new Vector3 (12, 0, -12));
		cat.AddComponent<BoxCollider> ().isTrigger = true;
		cat.AddComponent<SilhoutteController> ();

		// The forms' win clips hide the HUD.
		PlayerController pc = Object.FindObjectOfType<PlayerController> ();
		pc.Robo.AddComponent<HideHud> ();
		pc.Dino.AddComponent<HideHud> ();
	}

	static MeshRenderer Mesh (string name)
	{
		return GameObject.Find (name).AddComponent<MeshRenderer> ();
	}

	internal static HostClip Clip (GameObject go, string parameter, string state, string message, float delay)
	{
		HostClip clip = go.AddComponent<HostClip> ();
		clip.parameter = parameter;
		clip.state = state;
		clip.message = message;
		clip.delay = delay;
		return clip;
	}
}

// Part of the stand-in for the Unity player: an animator controller's clip that no command plays — once the
// parameter takes value (the stand-in's Animator keeps every parameter as a number) the Animator enters state, using
// up a trigger, and delay seconds later the clip's animation event message reaches the object's scripts; a looping
// clip sends it every delay seconds while the parameter keeps the value. It plays again once the parameter has left
// the value.
public class HostClip : MonoBehaviour
{
	public string parameter, state, message;
	public float delay, value = 1f;
	public bool trigger, loop;
	bool playing;

	void Update ()
	{
		Animator animator = GetComponent<Animator> ();
		bool on = animator.GetFloat (parameter) == value;
		if (on == playing)
			return;
		playing = on;
		if (loop)
			CancelInvoke ();
		if (!on)
			return;
		if (trigger)
			animator.ResetTrigger (parameter);
		animator.Play (state);
		if (loop)
			InvokeRepeating ("ClipEvent", delay, delay);
		else
			Invoke ("ClipEvent", delay);
	}

	void ClipEvent ()
	{
		SendMessage (message);
	}
}

// Part of the stand-in for the Unity player: the game-recording service on a device that can record; once started
// it reports itself ready to the RecordingScript beside it, as the service's ready callback does.
public class HostRecorder : MonoBehaviour
{
	void Start ()
	{
		SendMessage ("OnReadyForRecording", true);
	}
}
