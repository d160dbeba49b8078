using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class ShowcaseAndEffectsTests
{
	readonly ITestOutputHelper o;
	public ShowcaseAndEffectsTests (ITestOutputHelper o) { this.o = o; }

	[Fact]
	public void Explore ()
	{
		using (Game g = new Game ()) {
			Transform cam = Camera.main.transform, hero = GameObject.Find ("MenuHero").transform;
			for (int i = 0; i < 20; i++) {
				g.Do ("wait 0.5");
				o.WriteLine (Time.time + " cam " + cam.position + " hero " + hero.position + " robo " + GameObject.Find ("MenuRobo").transform.position
					+ " form " + GameplayScene.ActiveForm ()?.name + " player " + GameObject.Find ("MenuPlayer").transform.position
					+ " mermaid " + GameObject.Find ("Mermaid").transform.position + " whale " + GameObject.Find ("Whale").transform.position);
			}
			foreach (string t in new[] { "Tree", "TrafficLights", "Lights", "Bench", "MailBox", "Hydrant", "Fences", "Bush" }) {
				GameObject p = GameObject.Find (t);
				o.WriteLine (t + " " + p.tag + " " + p.GetComponent<Rigidbody> ()?.velocity);
			}
			foreach (string l in g.Log) o.WriteLine ("LOG " + l);
		}
	}
}
