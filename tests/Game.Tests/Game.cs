using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Starts the game as the host does (as a fresh process would: static fields back to their initial values,
// a new save folder) and drives it with the host's commands.
public sealed class Game : IDisposable
{
	public readonly string SaveDir;
	public readonly List<string> Log = new List<string> ();

	public Game (string saveDir = null)
	{
		SaveDir = saveDir ?? Path.Combine (Path.GetTempPath (), "game-tests-" + Guid.NewGuid ().ToString ("N"));
		ResetStatics ();
		EngineHost.Quiet = true;
		EngineHost.Output += Log.Add;
		UnityEngine.Random.InitState (1);
		Program.Setup (SaveDir);
	}

	// The game's static fields as a new process has them: taken once, before any scene ran, and put back for each
	// game (arrays and collections copied, so that one game's changes stay its own).
	static Dictionary<FieldInfo, object> initialStatics;

	static void ResetStatics ()
	{
		if (initialStatics == null) {
			initialStatics = new Dictionary<FieldInfo, object> ();
			foreach (Type t in typeof (GameManager).Assembly.GetTypes ().Where (t => !t.IsGenericTypeDefinition)) {
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor (t.TypeHandle);
				foreach (FieldInfo f in t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsLiteral && !f.IsInitOnly)
						initialStatics[f] = f.GetValue (null);
			}
		}
		foreach (KeyValuePair<FieldInfo, object> p in initialStatics) {
			object value = p.Value;
			if (value is Array array)
				value = array.Clone ();
			else if (value is System.Collections.ICollection && value.GetType ().IsGenericType)
				value = Activator.CreateInstance (value.GetType (), value);
			p.Key.SetValue (null, value);
		}
	}

	/// <summary>Runs host commands, one a line; returns what they printed.</summary>
	public List<string> Do (params string[] commands)
	{
		List<string> printed = new List<string> ();
		foreach (string c in commands)
			printed.AddRange (Program.Execute (c));
		return printed;
	}

	public Dictionary<string, string> State ()
	{
		return Program.StateLines ().Select (l => l.Split (new[] { ": " }, 2, StringSplitOptions.None))
			.ToDictionary (p => p[0], p => p.Length > 1 ? p[1] : "");
	}

	public string this [string key] { get { return State ()[key]; } }

	public IEnumerable<string> Errors { get { return Log.Where (l => l.StartsWith ("Error") || l.StartsWith ("Exception")); } }

	public void NoErrors ()
	{
		Assert.Empty (Errors);
	}

	/// <summary>The player selection menu: Play on the main menu, then the fade.</summary>
	public void ToPlayerSelection ()
	{
		Do ("click btn_PlayMM", "wait 1");
	}

	/// <summary>Gameplay at the saved level, through the menus, with the mission text typed out.</summary>
	public void ToGameplay ()
	{
		ToPlayerSelection ();
		Do ("click btn_Play", "wait 12");
	}

	/// <summary>A save folder whose player has reached level (its levels unlocked) and the given flags.</summary>
	public static string SaveAt (int level, bool tutorialFinished = true, int coins = 0)
	{
		using (Game g = new Game ()) {
			UserPrefs.currentLevel = level;
			UserPrefs.unlockLevelsArrays[0] = level + 1;
			UserPrefs.isTutorialFinished = tutorialFinished;
			UserPrefs.totalCoins = coins;
			UserPrefs.Save ();
			return g.SaveDir;
		}
	}

	public void Dispose ()
	{
		EngineHost.Output -= Log.Add;
	}
}
