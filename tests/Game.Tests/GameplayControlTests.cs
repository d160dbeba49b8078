using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Xunit.Abstractions;

public class GameplayControlScratch
{
	readonly ITestOutputHelper o;
	public GameplayControlScratch (ITestOutputHelper o) { this.o = o; }

	void Dump (Game g, string what)
	{
		GameObject p = GameObject.Find ("Player");
		References r = References.Instance;
		TutorialManager tm = UnityEngine.Object.FindObjectOfType<TutorialManager> ();
		o.WriteLine (what + ": pos " + p.transform.position + " rot " + p.transform.eulerAngles.y + " motion " + r.RoboAnimator.GetFloat ("motion") + " tut " + tm.currentTutorialState
			+ " car " + GameObject.Find ("TrafficCar").GetComponent<TrafficAI> ().enabled + " busy " + r._playerController.isBusy + " isAttack " + Variables.isAttack
			+ " load " + GameObject.Find ("HUD").transform.Find ("LoadingImage").gameObject.activeSelf + " hudA " + GameObject.Find ("HUD").GetComponent<CanvasGroup> ().alpha
			+ " cursor " + r._eventHandlerHUD.Cursor.enabled);
	}

	[Fact]
	public void Scratch ()
	{
		using (Game g = new Game ()) {
			g.ToPlayerSelection ();
			g.Do ("click btn_Play", "wait 1.5");
			Dump (g, "t1.5");
			g.Do ("wait 2");
			Dump (g, "t3.5");
			g.Do ("wait 8.5");
			Dump (g, "t12");
			foreach (string n in new[]{"Male Human","Female Human","Tutorial Human","Male Human 2","TrafficCar"}) { var h = GameObject.Find(n); o.WriteLine(n + " " + (h ? h.transform.position.ToString() + " agent " + (h.GetComponent<NavMeshAgent>() ? h.GetComponent<NavMeshAgent>().isActiveAndEnabled.ToString() : "-") : "gone")); }
			g.Do ("joystick 0 1", "wait 1");
			Dump (g, "fwd");
			g.Do ("joystick 1 0", "wait 1");
			Dump (g, "turn");
			g.Do ("joystick 0 -1", "wait 1");
			Dump (g, "back");
			g.Do ("joystick 0 0", "wait 1");
			Dump (g, "stop");
			foreach (string l in g.Log) o.WriteLine (l);
		}
	}
}
