using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

// The menu showcase, the screenshot, effects, device and SDK helpers, small popups and the
// animator state behaviours, driven through the host's commands.
public class ShowcaseAndEffectsTests
{
	static GameObject Find (string name) { return GameObject.Find (name); }

	static float X (string name) { return Find (name).transform.position.x; }

	static Animator Anim (string name) { return Find (name).GetComponent<Animator> (); }

	static T Private<T> (object target, string field)
	{
		return (T)target.GetType ().GetField (field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue (target);
	}

	// The camera cuts through its points on the written timeline, the walkers start after their delays, the
	// hero's attack knocks the props; the robot walks to its point, shifts, attacks twice, and the stomp ragdolls,
	// each clip's event sent by the clip itself.
	[Fact]
	public void MenuShowcasePlaysItsTimeline ()
	{
		using (Game g = new Game ()) {
			Transform cam = Camera.main.transform, robo = Find ("MenuRobo").transform;
			float whale = Find ("Whale").transform.position.z;
			g.Do ("wait 2.9");
			Assert.Equal (X ("CameraPoint0"), cam.position.x, 1);
			Assert.Equal (5f, Find ("MenuPlayer").transform.position.z);
			Assert.True (robo.Find ("Shift").gameObject.activeSelf);
			Assert.True (Find ("Whale").transform.position.z < whale);
			g.Do ("wait 0.3");
			Assert.True (robo.Find ("Dino").gameObject.activeSelf);
			Assert.Equal (X ("CameraPoint1"), cam.position.x, 1);
			Assert.True (Anim ("MenuPlayer").GetBool ("IsWalk"));
			Assert.True (Find ("MenuPlayer").transform.position.z > 5f);
			g.Do ("wait 1.1");
			Assert.Equal (X ("CameraPoint2"), cam.position.x, 1);
			Assert.Equal (3, Anim ("Dino").GetInteger ("attack"));
			g.Do ("wait 0.5");
			Assert.Null (Find ("MenuRoboVictim"));
			Assert.True (Find ("RoboRagdoll").GetComponent<Rigidbody> ().velocity.y > 0);
			Vector3 mermaid = Find ("Mermaid").transform.position;
			g.Do ("wait 1.2");
			Assert.Equal (X ("CameraPoint3"), cam.position.x, 1);
			Assert.Equal (1, Anim ("Dino").GetInteger ("attack"));
			Assert.True (Anim ("Mermaid").GetBool ("IsSwim"));
			g.Do ("wait 0.65");
			Assert.Equal (X ("CameraPoint4"), cam.position.x, 1);
			Assert.NotEqual (mermaid, Find ("Mermaid").transform.position);
			Assert.True (Anim ("MenuHero").GetCurrentAnimatorStateInfo (0).IsName ("Attack"));
			g.Do ("wait 0.45");
			foreach (string prop in new[] { "Tree", "TrafficLights", "Lights", "Bench", "MailBox", "Hydrant", "Fences", "Bush" }) {
				GameObject p = Find ("MenuProps").transform.Find (prop).gameObject;
				Assert.Equal ("Untagged", p.tag);
				Assert.True (p.GetComponent<Rigidbody> ().velocity.z > 0);
			}
			Assert.Equal (8, g.Log.FindAll (l => l == "Play clip: Thud").Count);
			g.Do ("wait 2");
			Assert.Equal (X ("CameraPoint5"), cam.position.x, 1);
			Assert.True (robo.Find ("Shift").gameObject.activeSelf);
			g.Do ("wait 1");
			Assert.True (robo.Find ("Robo").gameObject.activeSelf);
			g.NoErrors ();
		}
	}

	// MenuPlayerSound's roar and thud play in the PLAYERSELECTIONMENU state only (entered back from the store; the
	// menu's Play enters the selection as VEHICLESELECTIONMENU).
	[Fact]
	public void MenuPlayerSoundPlaysInPlayerSelectionOnly ()
	{
		using (Game g = new Game ()) {
			g.Do ("wait 2.5", "event shiftToRobo");
			Assert.DoesNotContain ("Play clip: LAUGH_SOUND", g.Do ("event playRoarSound"));
			g.ToPlayerSelection ();
			Assert.DoesNotContain ("Play clip: THUDSOUND", g.Do ("event playThudSound"));
			g.Do ("click btn_Store", "click btn_Back");
			Assert.Contains ("Play clip: LAUGH_SOUND", g.Do ("event playRoarSound"));
			Assert.Contains ("Play clip: THUDSOUND", g.Do ("event playThudSound"));
			g.NoErrors ();
		}
	}

	// Key k saves a PNG in the data folder's Desktop, numbered per shot.
	[Fact]
	public void KeyKSavesAScreenSizedPng ()
	{
		using (Game g = new Game ()) {
			g.Do ("key k", "wait 0.1", "key k", "wait 0.1");
			string desktop = Path.Combine (g.SaveDir, "Data", "Desktop");
			byte[] png = File.ReadAllBytes (Path.Combine (desktop, "testscreen-0.png"));
			Assert.Equal (0x89, png[0]);
			Assert.True (File.Exists (Path.Combine (desktop, "testscreen-1.png")));
			g.NoErrors ();
		}
	}

	// The scene's effects over game time: shadows off on a device that reports none, the level's jump base for
	// 20 s, objects loaded after the start, the demo blast reactivated every 3 s (looping 1 s), rain over the
	// player, thunder pinned to its place and moved to LightningPos every 3 s.
	[Fact]
	public void SceneEffectsRunOverGameTime ()
	{
		using (Game g = new Game ()) {
			g.ToGameplay ();
			Assert.Equal (UnityEngine.Rendering.ShadowCastingMode.Off, Find ("Building").GetComponent<MeshRenderer> ().shadowCastingMode);
			Assert.False (Find ("Ground").GetComponent<MeshRenderer> ().receiveShadows);
			Assert.Equal (LightShadows.None, Find ("Directional Light").GetComponent<Light> ().shadows);
			Assert.NotNull (Find ("CityBlock1(Clone)"));
			Assert.NotNull (Find ("CityBlock2(Clone)"));
			Assert.NotNull (Find ("JumpBase1"));
			Assert.Null (Find ("JumpBase2"));

			ParticleSystem blast = Find ("DemoBlast").GetComponent<ParticleSystem> ();
			int flips = 0;
			bool loop = blast.loop;
			for (int i = 0; i < 30; i++) {
				g.Do ("wait 0.2");
				if (blast.loop != loop)
					flips++;
				loop = blast.loop;
			}
			Assert.InRange (flips, 3, 5);

			g.Do ("joystick 1 0", "wait 1", "joystick 0 0");
			Transform player = Find ("Player").transform, rain = Find ("Rain").transform;
			Assert.Equal (player.position.x, rain.position.x);
			Assert.Equal (player.position.z + 3f, rain.position.z, 3);
			Assert.Equal (20f, rain.position.y);
			Assert.Equal (Find ("LightningPos").transform.position, Find ("Thunder").transform.position);
			g.Do ("wait 3");
			Assert.Null (Find ("JumpBase1"));
			g.NoErrors ();
		}
	}

	// The FPS label, a joystick under a touch, the intro movie, tracking kept across scenes, recording clicks
	// and the loading screen's ad label.
	[Fact]
	public void DeviceAndSdkHelpersWork ()
	{
		using (Game g = new Game ()) {
			Assert.Contains ("Play movie: TestVideo.mp4", g.Log);
			Assert.Equal ("YOUR_ACCOUNT_NAME", Tapstream.AccountName);
			g.Do ("click btn_Settings");
			RecordingScript recording = Object.FindObjectOfType<RecordingScript> ();
			g.Do ("click RecordingToggle");
			Assert.True (Private<bool> (recording, "recording"));
			Assert.False (Private<bool> (recording, "stopped"));
			g.Do ("click RecordingToggle", "click RecordingToggle");
			Assert.True (Private<bool> (recording, "stopped"));
			g.Do ("click btn_Cancel");
			g.ToPlayerSelection ();
			g.Do ("click btn_Play", "wait 0.5");
			Assert.Equal ("Any Purchase will remove ads", Find ("lbl_Ad").GetComponent<Text> ().text);
			g.Do ("wait 10");
			Assert.Equal ("Gameplay", g["scene"]);
			Assert.NotNull (Object.FindObjectOfType<TapStreamManager> ());
			Assert.StartsWith ("FPS = 50", Find ("txt_FPS").GetComponent<Text> ().text);
			g.Do ("joystick 0 1");
			Assert.NotNull (GameObject.FindWithTag ("Single Joystick"));
			g.Do ("joystick 0 0");
			Assert.Null (GameObject.FindWithTag ("Single Joystick"));
			g.NoErrors ();
		}
	}

	// With ads removed the loading screen hides its ad label.
	[Fact]
	public void LoadingAdLabelHiddenWithoutAds ()
	{
		string save;
		using (Game setup = new Game ()) {
			UserPrefs.isIgnoreAds = true;
			UserPrefs.Save ();
			save = setup.SaveDir;
		}
		using (Game g = new Game (save)) {
			g.ToPlayerSelection ();
			g.Do ("click btn_Play", "wait 0.5");
			Assert.Null (Find ("img_AdLabel"));
			Assert.Equal ("Loading", g["ui"].Split (", ")[^1]);
			g.NoErrors ();
		}
	}

	// The silhouette's popup names the animal and closes through OnClickHandlerScript; the forms' hidehud
	// event hides the HUD.
	[Fact]
	public void SmallPopupsCloseAndHudHides ()
	{
		using (Game g = new Game ()) {
			g.ToGameplay ();
			g.Do ("touch Player catSilhoutte");
			Assert.Equal ("Find \nCat\n in the \nworld to unlock", Find ("lbl_congratulations").GetComponent<Text> ().text);
			g.Do ("click btn_Close");
			Assert.Null (Find ("DecorateHomePopup(Clone)"));
			g.Do ("event hidehud");
			Assert.Null (GameObject.FindWithTag ("Hud"));
			g.NoErrors ();
		}
	}

	// The behaviours set and clear their parameters and the player's flags as the states are entered.
	[Fact]
	public void StateBehavioursSetAndClearTheirParameters ()
	{
		using (Game g = new Game (Game.SaveAt (1))) {
			g.ToGameplay ();
			Animator robo = References.Instance.RoboAnimator;
			PlayerController pc = References.Instance._playerController;
			g.Do ("play Attack1");
			Assert.True (Variables.isAttack);
			robo.SetInteger ("attack", 2);
			g.Do ("play Grab");
			Assert.Equal (0, robo.GetInteger ("attack"));
			g.Do ("play Idle");
			Assert.False (Variables.isAttack);
			Assert.False (pc.isBusy);
			g.Do ("play Stomp");
			Assert.True (Variables.isAttack);
			g.Do ("play JumpAttack");
			Assert.False (Variables.isAttack);
			Assert.Equal (6f, Object.FindObjectOfType<SmoothFollowNew> ().distance);
			robo.SetBool ("JumpAttack", true);
			g.Do ("play NormalAttack");
			Assert.False (robo.GetBool ("JumpAttack"));
			robo.SetBool ("NormalAttack", true);
			robo.SetBool ("isAttack", true);
			g.Do ("play Hit");
			Assert.False (robo.GetBool ("NormalAttack"));
			Assert.False (robo.GetBool ("isAttack"));
			foreach (string s in new[] { "Walk", "JumpAndLand", "MovementBlendTree", "Death" })
				g.Do ("play " + s);
			Assert.False (robo.GetBool ("Run") || robo.GetBool ("isIdle") || robo.GetBool ("Walk") || robo.GetBool ("Death"));
			g.Do ("play Walk Female Human", "play Run Female Human");
			Assert.False (Anim ("Female Human").GetBool ("Run") || Anim ("Female Human").GetBool ("isAttack"));
			g.NoErrors ();
		}
	}
}
