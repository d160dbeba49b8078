// Part of the engine stand-in: the runtime that plays Unity's player loop for the host and the tests (scenes, prefabs,
// frames, messages in Unity order, deferred Destroy, scene loads, output lines).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class EngineHost
	{
		/// <summary>Length of one frame (unscaled seconds).</summary>
		public const float FrameTime = 0.02f;

		/// <summary>Every printed line: logs ("Error: ", "Warning: " prefixes), opened URLs, played clips, scene loads.</summary>
		public static event Action<string> Output;
		/// <summary>When true, lines are not also written to the console.</summary>
		public static bool Quiet;
		/// <summary>Errors and exceptions logged since Reset.</summary>
		public static int ErrorCount { get; private set; }

		static readonly Dictionary<string, (int index, Action build)> s_Scenes = new Dictionary<string, (int, Action)> ();
		static readonly Dictionary<string, Func<GameObject>> s_PrefabFactories = new Dictionary<string, Func<GameObject>> ();
		static readonly Dictionary<string, GameObject> s_Prefabs = new Dictionary<string, GameObject> ();
		static readonly Dictionary<(string, Type), Object> s_Blanks = new Dictionary<(string, Type), Object> ();

		static readonly List<GameObject> s_Objects = new List<GameObject> ();         // scene objects, creation order
		static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour> (); // their MonoBehaviours
		static readonly List<MonoBehaviour> s_StartQueue = new List<MonoBehaviour> ();
		static readonly List<KeyValuePair<Object, double>> s_PendingDestroys = new List<KeyValuePair<Object, double>> ();
		static readonly List<AsyncOperation> s_AsyncLoads = new List<AsyncOperation> ();
		static readonly Dictionary<Type, bool> s_HasEngineUpdate = new Dictionary<Type, bool> ();
		static string s_PendingScene;
		static int s_Building, s_AssetMode;
		static bool s_InFrame;
		static double s_FixedTime;
		internal static int s_ScriptDepth;          // > 0 while a script method runs (loads wait for the frame's end)
		internal static string s_SceneName = "";
		internal static int s_SceneIndex = -1;
		internal static string s_PersistentDataPath = Path.Combine (Directory.GetCurrentDirectory (), "save");

		// ---- host API ----

		/// <summary>Destroys every object and prefab, resets time, input, PlayerPrefs (reloaded from the new path) and
		/// the runtime state. Registered scenes and prefab factories are kept.</summary>
		public static void Reset (string persistentDataPath)
		{
			foreach (GameObject go in s_Objects)
				MarkDestroyed (go);
			foreach (GameObject go in s_Prefabs.Values)
				MarkDestroyed (go);
			foreach (Object o in s_Blanks.Values)
				o.IsDestroyed = true;
			s_Objects.Clear ();
			s_Behaviours.Clear ();
			s_StartQueue.Clear ();
			s_PendingDestroys.Clear ();
			s_AsyncLoads.Clear ();
			s_Prefabs.Clear ();
			s_Blanks.Clear ();
			s_PendingScene = null;
			s_Building = s_AssetMode = s_ScriptDepth = 0;
			s_InFrame = false;
			s_FixedTime = 0.0;
			s_SceneName = "";
			s_SceneIndex = -1;
			if (persistentDataPath != null)
				s_PersistentDataPath = Path.GetFullPath (persistentDataPath);
			ErrorCount = 0;
			Time.Reset ();
			Input.Reset ();
			Coroutine.Reset ();
			Invoker.Reset ();
			PlayerPrefs.Unload ();
		}

		/// <summary>Registers the builder of a scene: build creates the scene's objects (Awake comes after it returns).</summary>
		public static void RegisterScene (string name, int buildIndex, Action build) { s_Scenes[name] = (buildIndex, build); }

		/// <summary>Registers the prefab Resources.Load(path) returns: built once, lazily, outside the scene.</summary>
		public static void RegisterPrefab (string path, Func<GameObject> build) { s_PrefabFactories[path] = build; s_Prefabs.Remove (path); }

		/// <summary>Loads a scene: at once when called from outside a frame and outside script code, else at the end of the frame.</summary>
		public static void LoadScene (string name)
		{
			if (!s_Scenes.ContainsKey (name)) {
				Debug.LogError ("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			if (s_InFrame || s_Building > 0 || s_ScriptDepth > 0)
				s_PendingScene = name;
			else
				DoLoad (name);
		}

		/// <summary>Runs one frame of FrameTime seconds: Start, FixedUpdate, Update, Invoke and coroutines, LateUpdate,
		/// engine updates, end-of-frame coroutines, Destroy, scene loads.</summary>
		public static void Step ()
		{
			if (s_InFrame)
				throw new InvalidOperationException ("EngineHost.Step called during a frame");
			s_InFrame = true;
			try {
				Time.frameCount++;
				Time.s_UnscaledDeltaTime = FrameTime;
				Time.s_UnscaledTime += FrameTime;
				Time.s_DeltaTime = FrameTime * Time.timeScale;
				Time.s_Time += Time.s_DeltaTime;
				Input.BeginFrame ();
				RunStarts ();
				while (Time.fixedDeltaTime > 0f && s_FixedTime + Time.fixedDeltaTime <= Time.s_Time + 1e-6) {
					s_FixedTime += Time.fixedDeltaTime;
					Time.s_InFixedUpdate = true;
					try {
						CallAll ("FixedUpdate");
					} finally {
						Time.s_InFixedUpdate = false;
					}
				}
				CallAll ("Update");
				Invoker.RunAll ();
				Coroutine.RunAll (false);
				CallAll ("LateUpdate");
				EngineUpdates ();
				Coroutine.RunAll (true);
				ProcessDestroys ();
				ProcessLoads ();
				Input.EndFrame ();
			} finally {
				s_InFrame = false;
			}
		}

		/// <summary>Runs frames until seconds of unscaled time have passed.</summary>
		public static void Run (float seconds)
		{
			double end = Time.s_UnscaledTime + seconds;
			while (Time.s_UnscaledTime < end - 1e-6)
				Step ();
		}

		/// <summary>Holds key down for the next frame (GetKeyDown is true in it).</summary>
		public static void PressKey (KeyCode key) { Input.Press (key); }
		/// <summary>The touches Input reports in the next frame (then none, unless set again).</summary>
		public static void SetTouches (params Touch[] touches) { Input.SetTouches (touches); }

		/// <summary>Application quit: OnApplicationQuit to the behaviours, then PlayerPrefs are saved (as Unity does).</summary>
		public static void Quit ()
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray ())
				if (!mb.IsDestroyed && mb.awoken)
					Messages.Send (mb, "OnApplicationQuit");
			PlayerPrefs.Save ();
		}

		/// <summary>Prints a line: to the Output subscribers and (unless Quiet) to the console.</summary>
		public static void Write (string line)
		{
			Output?.Invoke (line);
			if (!Quiet)
				Console.WriteLine (line);
		}
		internal static void CountError () { ErrorCount++; }

		// ---- objects ----

		internal static void RegisterObject (GameObject go)
		{
			go.isAsset = s_AssetMode > 0;
			if (!go.isAsset)
				s_Objects.Add (go);
		}

		internal static void RegisterBehaviour (MonoBehaviour mb)
		{
			if (!mb.gameObject.isAsset)
				s_Behaviours.Add (mb);
		}

		internal static IEnumerable<GameObject> SceneObjects ()
		{
			foreach (GameObject go in s_Objects)
				if (!go.IsDestroyed)
					yield return go;
		}

		// Components of type on active scene objects.
		internal static IEnumerable<Component> ActiveComponents (Type type)
		{
			foreach (GameObject go in s_Objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType (c) && !c.IsDestroyed)
							yield return c;
		}

		// A component was added by AddComponent: Awake and OnEnable at once when its object is active.
		internal static void ComponentAdded (Component c)
		{
			if (c is MonoBehaviour mb && s_Building == 0 && mb.gameObject.activeInHierarchy) {
				mb.awoken = true;
				Messages.Send (mb, "Awake");
				RefreshBehaviour (mb);
			}
		}

		// After the active state of go (or of a parent) may have changed: Awake (first time), OnEnable, OnDisable to its
		// behaviours and those of its children; coroutines stop on objects that became inactive.
		internal static void RefreshActivation (GameObject go)
		{
			if (s_Building > 0 || go.isAsset || go.IsDestroyed)
				return;
			foreach (Component c in go.components.ToArray ()) {
				if (!(c is MonoBehaviour mb) || mb.IsDestroyed)
					continue;
				if (go.activeInHierarchy) {
					if (!mb.awoken) {
						mb.awoken = true;
						Messages.Send (mb, "Awake");
					}
				} else
					Coroutine.Stop (mb, co => true);
				RefreshBehaviour (mb);
			}
			foreach (Transform child in go.transform.children.ToArray ())
				RefreshActivation (child.gameObject);
		}

		// OnEnable / OnDisable when a behaviour's enabled-and-active state changed.
		internal static void RefreshBehaviour (MonoBehaviour mb)
		{
			if (s_Building > 0 || mb.IsDestroyed || !mb.awoken || mb.gameObject.isAsset)
				return;
			bool on = mb.m_Enabled && mb.gameObject.activeInHierarchy;
			if (on && !mb.activeEnabled) {
				mb.activeEnabled = true;
				Messages.Send (mb, "OnEnable");
				if (!mb.started)
					s_StartQueue.Add (mb);
			} else if (!on && mb.activeEnabled) {
				mb.activeEnabled = false;
				Messages.Send (mb, "OnDisable");
			}
		}

		internal static void ScheduleDestroy (Object obj, float t)
		{
			if (!ReferenceEquals (obj, null) && !obj.IsDestroyed)
				s_PendingDestroys.Add (new KeyValuePair<Object, double> (obj, Time.s_Time + Math.Max (0f, t)));
		}

		// Destroys obj now: OnDisable then OnDestroy to the behaviours (of the whole hierarchy for a GameObject).
		internal static void DestroyNow (Object obj)
		{
			if (ReferenceEquals (obj, null) || obj.IsDestroyed)
				return;
			if (obj is Transform) {
				Debug.LogError ("Destroying the transform component is not permitted. Destroy the GameObject instead.");
				return;
			}
			if (obj is Component c) {
				if (c is MonoBehaviour mb)
					SendDestroyMessages (mb);
				c.IsDestroyed = true;
				c.gameObject.components.Remove (c);
				return;
			}
			if (!(obj is GameObject go)) {
				obj.IsDestroyed = true;
				return;
			}
			List<GameObject> all = new List<GameObject> ();
			CollectHierarchy (go, all);
			foreach (GameObject g in all)
				foreach (Component comp in g.components.ToArray ())
					if (comp is MonoBehaviour mb && mb.activeEnabled && !mb.IsDestroyed) {
						mb.activeEnabled = false;
						Messages.Send (mb, "OnDisable");
					}
			foreach (GameObject g in all)
				foreach (Component comp in g.components.ToArray ())
					if (comp is MonoBehaviour mb)
						SendDestroyMessages (mb);
			foreach (GameObject g in all)
				MarkDestroyed (g);
			Transform parent = go.transform.m_Parent;
			if (parent != null)
				parent.children.Remove (go.transform);
		}

		static void SendDestroyMessages (MonoBehaviour mb)
		{
			if (mb.IsDestroyed)
				return;
			if (mb.activeEnabled) {
				mb.activeEnabled = false;
				Messages.Send (mb, "OnDisable");
			}
			if (mb.awoken) {
				mb.awoken = false;
				Messages.Send (mb, "OnDestroy");
			}
		}

		static void CollectHierarchy (GameObject go, List<GameObject> all)
		{
			all.Add (go);
			foreach (Transform child in go.transform.children)
				CollectHierarchy (child.gameObject, all);
		}

		static void MarkDestroyed (GameObject go)
		{
			go.IsDestroyed = true;
			foreach (Component c in go.components)
				c.IsDestroyed = true;
			foreach (Transform child in go.transform.children)
				MarkDestroyed (child.gameObject);
		}

		static void Compact ()
		{
			s_Objects.RemoveAll (o => o.IsDestroyed);
			s_Behaviours.RemoveAll (b => b.IsDestroyed);
		}

		// ---- frame phases ----

		static void RunStarts ()
		{
			for (int pass = 0; pass < 100 && s_StartQueue.Count > 0; pass++) {
				MonoBehaviour[] batch = s_StartQueue.ToArray ();
				s_StartQueue.Clear ();
				foreach (MonoBehaviour mb in batch)
					if (!mb.IsDestroyed && mb.activeEnabled && !mb.started) {
						mb.started = true;
						Messages.Send (mb, "Start");
					}
			}
		}

		static void CallAll (string message)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray ())
				if (mb.started && mb.activeEnabled && !mb.IsDestroyed)
					Messages.Send (mb, message);
		}

		static void EngineUpdates ()
		{
			foreach (GameObject go in s_Objects.ToArray ()) {
				if (go.IsDestroyed)
					continue;
				int active = -1;
				foreach (Component c in go.components.ToArray ()) {
					if (!HasEngineUpdate (c.GetType ()))
						continue;
					if (active < 0)
						active = go.activeInHierarchy ? 1 : 0;
					if (active == 0)
						break;
					if (c.IsDestroyed || (c is Behaviour b && !b.m_Enabled))
						continue;
					try {
						c.EngineUpdate ();
					} catch (Exception e) {
						Debug.LogException (e);
					}
				}
			}
		}

		static bool HasEngineUpdate (Type t)
		{
			if (!s_HasEngineUpdate.TryGetValue (t, out bool has)) {
				MethodInfo m = t.GetMethod ("EngineUpdate", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, Type.EmptyTypes, null);
				s_HasEngineUpdate[t] = has = m != null && m.DeclaringType != typeof (Component);
			}
			return has;
		}

		static void ProcessDestroys ()
		{
			for (int pass = 0; pass < 10; pass++) {
				List<Object> due = new List<Object> ();
				s_PendingDestroys.RemoveAll (d => {
					if (d.Key.IsDestroyed)
						return true;
					if (d.Value > Time.s_Time + 1e-6)
						return false;
					due.Add (d.Key);
					return true;
				});
				if (due.Count == 0)
					break;
				foreach (Object o in due)
					DestroyNow (o);
			}
			Compact ();
		}

		static void ProcessLoads ()
		{
			if (s_PendingScene != null) {
				string name = s_PendingScene;
				s_PendingScene = null;
				DoLoad (name);
			}
			foreach (AsyncOperation op in s_AsyncLoads.ToArray ()) {
				if (op.progress < 0.9f)
					op.progress = Math.Min (0.9f, op.progress + 0.3f);
				else if (op.allowSceneActivation) {
					s_AsyncLoads.Remove (op);
					DoLoad (op.m_Scene);
					op.progress = 1f;
					op.isDone = true;
				}
			}
		}

		// ---- scenes ----

		internal static AsyncOperation LoadSceneAsync (string name)
		{
			if (name == null || !s_Scenes.ContainsKey (name)) {
				Debug.LogError ("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return null;
			}
			AsyncOperation op = new AsyncOperation { m_Scene = name };
			s_AsyncLoads.Add (op);
			return op;
		}

		// Unloads the scene (every object not kept by DontDestroyOnLoad), builds the new one, then Awake/OnEnable.
		static void DoLoad (string name)
		{
			(int index, Action build) scene = s_Scenes[name];
			Write ("Load scene: " + name);
			foreach (GameObject go in s_Objects.ToArray ())
				if (!go.IsDestroyed && go.transform.m_Parent == null && !go.dontDestroyOnLoad)
					DestroyNow (go);
			Compact ();
			s_SceneName = name;
			s_SceneIndex = scene.index;
			s_Building++;
			try {
				scene.build ();
			} catch (Exception e) {
				Debug.LogException (e);
			} finally {
				s_Building--;
			}
			foreach (GameObject go in s_Objects.ToArray ())
				if (go.transform.m_Parent == null)
					RefreshActivation (go);
			// Start in the order the scene lists its components (the order they were created; ids count down).
			s_StartQueue.Sort ((a, b) => b.GetInstanceID ().CompareTo (a.GetInstanceID ()));
		}

		// ---- assets ----

		// Resources.Load: the registered prefab (built once in asset mode), else a blank placeholder.
		internal static Object LoadAsset (string path, Type type)
		{
			if (type == null)
				type = typeof (Object);
			string fileName = path.Substring (path.LastIndexOf ('/') + 1);
			if (type == typeof (Object) || type == typeof (GameObject) || typeof (Component).IsAssignableFrom (type)) {
				if (!s_Prefabs.TryGetValue (path, out GameObject prefab)) {
					s_AssetMode++;
					try {
						prefab = s_PrefabFactories.TryGetValue (path, out Func<GameObject> build) ? build () : new GameObject ();
					} catch (Exception e) {
						Debug.LogException (e);
						prefab = new GameObject ();
					} finally {
						s_AssetMode--;
					}
					prefab.name = fileName;
					s_Prefabs[path] = prefab;
				}
				return typeof (Component).IsAssignableFrom (type) ? prefab.GetComponent (type) : prefab;
			}
			if (!s_Blanks.TryGetValue ((path, type), out Object blank)) {
				if (type.IsAbstract)
					return null;
				try {
					blank = (Object)Activator.CreateInstance (type, true);
				} catch (MissingMethodException) {
					blank = (Object)RuntimeHelpers.GetUninitializedObject (type);
					blank.InitObject ();
				}
				blank.name = fileName;
				s_Blanks[(path, type)] = blank;
			}
			return blank;
		}
	}
}
