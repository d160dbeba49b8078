// Stand-in for UnityEngine.Input, Touch, TouchPhase and KeyCode (Unity 5 API): the keys and touches the host sets
// (EngineHost.PressKey / SetTouches) for one frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Only two phases exist in this stub; Unity also has Moved, Stationary and Canceled.
	/// </summary>
	public enum TouchPhase { Began = 0, Ended = 3 }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
		RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, Menu = 319,
		Mouse0 = 323, Mouse1 = 324, Mouse2 = 325
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> s_Pending = new HashSet<KeyCode> (), s_Keys = new HashSet<KeyCode> ();
		static Touch[] s_PendingTouches = new Touch[0], s_Touches = new Touch[0];

		internal static void Reset () { s_Pending.Clear (); s_Keys.Clear (); s_PendingTouches = s_Touches = new Touch[0]; }
		internal static void Press (KeyCode key) { s_Pending.Add (key); }
		internal static void SetTouches (Touch[] touches) { s_PendingTouches = touches ?? new Touch[0]; }
		internal static void BeginFrame ()
		{
			s_Keys.UnionWith (s_Pending);
			s_Pending.Clear ();
			s_Touches = s_PendingTouches;
			s_PendingTouches = new Touch[0];
		}
		internal static void EndFrame () { s_Keys.Clear (); s_Touches = new Touch[0]; }

		public static bool GetKeyDown (KeyCode key) { return s_Keys.Contains (key); }
		public static bool GetKeyDown (string name) { return GetKeyDown (KeyByName (name)); }

		public static int touchCount { get { return s_Touches.Length; } }
		public static Touch GetTouch (int index)
		{
			if (index < 0 || index >= s_Touches.Length)
				throw new ArgumentException ("Index out of bounds.");
			return s_Touches[index];
		}

		// Unity's key names: "a".."z", "0".."9", "space", "escape", "return", "up", "left shift"...
		static KeyCode KeyByName (string name)
		{
			string n = (name ?? "").ToLowerInvariant ();
			if (n.Length == 1 && n[0] >= 'a' && n[0] <= 'z')
				return KeyCode.A + (n[0] - 'a');
			if (n.Length == 1 && n[0] >= '0' && n[0] <= '9')
				return KeyCode.Alpha0 + (n[0] - '0');
			switch (n) {
			case "space": return KeyCode.Space;
			case "escape": return KeyCode.Escape;
			case "return": case "enter": return KeyCode.Return;
			case "backspace": return KeyCode.Backspace;
			case "tab": return KeyCode.Tab;
			case "delete": return KeyCode.Delete;
			case "up": return KeyCode.UpArrow;
			case "down": return KeyCode.DownArrow;
			case "left": return KeyCode.LeftArrow;
			case "right": return KeyCode.RightArrow;
			case "left shift": return KeyCode.LeftShift;
			case "right shift": return KeyCode.RightShift;
			case "left ctrl": return KeyCode.LeftControl;
			case "right ctrl": return KeyCode.RightControl;
			case "menu": return KeyCode.Menu;
			case "mouse 0": return KeyCode.Mouse0;
			case "mouse 1": return KeyCode.Mouse1;
			case "mouse 2": return KeyCode.Mouse2;
			}
			// Names not listed above throw here, though Unity also knows others, such as function
			// keys like "f1".
			throw new ArgumentException ("Input Key named: " + name + " is unknown");
		}
	}
}
