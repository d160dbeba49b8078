// Stand-in for UnityEngine.Object (Unity 5 API): names, instance ids, Unity's fake null, Instantiate, Destroy, Find.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int s_NextId;
		int m_InstanceID;
		string m_Name = "";

		public Object () { InitObject (); }

		internal void InitObject () { m_InstanceID = --s_NextId * 2; IsDestroyed = false; if (m_Name == null) m_Name = ""; }

		/// <summary>True once the object has really been destroyed (end of frame, DestroyImmediate, scene unload, Reset).</summary>
		internal bool IsDestroyed { get; set; }

		public virtual string name { get { return m_Name; } set { m_Name = value ?? ""; } }
		public override string ToString () { return IsDestroyed ? "null" : name + " (" + GetType ().FullName + ")"; }
		public int GetInstanceID () { return m_InstanceID; }
		public override int GetHashCode () { return m_InstanceID; }
		public override bool Equals (object other) { return ReferenceEquals (this, other) || (other == null && IsDestroyed); }

		static bool IsNull (Object o) { return ReferenceEquals (o, null) || o.IsDestroyed; }
		public static implicit operator bool (Object o) { return !IsNull (o); }
		public static bool operator == (Object a, Object b)
		{
			bool an = IsNull (a), bn = IsNull (b);
			return an || bn ? an && bn : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }

		// Instantiate: the whole hierarchy of a GameObject (or of a Component's GameObject) is cloned (see Cloner).
		public static Object Instantiate (Object original) { return Cloner.Instantiate (original, null); }
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) { return Cloner.Instantiate (original, new InstantiatePose (position, rotation)); }
		public static T Instantiate<T> (T original) where T : Object { return (T)Instantiate ((Object)original); }
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate ((Object)original, position, rotation); }

		// Destroy: at the end of the current frame, or t seconds of game time later.
		public static void Destroy (Object obj) { Destroy (obj, 0f); }
		public static void Destroy (Object obj, float t) { EngineHost.ScheduleDestroy (obj, t); }
		public static void DestroyObject (Object obj) { Destroy (obj, 0f); }

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target as GameObject ?? (target is Component c ? c.gameObject : null);
			if (go)
				go.transform.root.gameObject.dontDestroyOnLoad = true;
		}

		// Find: components of active scene objects only (as in Unity).
		public static Object FindObjectOfType (Type type)
		{
			foreach (Component c in EngineHost.ActiveComponents (type))
				return c;
			return null;
		}
		public static T FindObjectOfType<T> () where T : Object { return (T)FindObjectOfType (typeof (T)); }
		public static T[] FindObjectsOfType<T> () where T : Object
		{
			List<T> found = new List<T> ();
			foreach (Component c in EngineHost.ActiveComponents (typeof (T)))
				found.Add ((T)(Object)c);
			return found.ToArray ();
		}
	}

	// Position and rotation given to Instantiate.
	internal struct InstantiatePose
	{
		public Vector3 position;
		public Quaternion rotation;
		public InstantiatePose (Vector3 p, Quaternion r) { position = p; rotation = r; }
	}
}
