// Stand-in for UnityEngine.Events (Unity 5 API): UnityAction, UnityEventBase, UnityEvent, UnityEvent<T0>, with the
// persistent (editor-set) listeners the host adds, which Instantiate copies and remaps like Unity's serialized calls.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction ();
	public delegate void UnityAction<T0> (T0 arg0);

	// A listener set in the editor: target.methodName(), or target.methodName(argument), or with the event's argument.
	[Serializable]
	public class PersistentCall
	{
		public Object target;
		public string methodName;
		public object argument;
	}

	[Serializable]
	public abstract class UnityEventBase
	{
		[SerializeField] List<PersistentCall> m_PersistentCalls = new List<PersistentCall> ();

		/// <summary>Host-facing: adds a listener as the editor would (a method with 0 or 1 parameter).</summary>
		public void AddPersistentListener (Object target, string methodName, object argument = null)
		{
			m_PersistentCalls.Add (new PersistentCall { target = target, methodName = methodName, argument = argument });
		}
		public int GetPersistentEventCount () { return m_PersistentCalls.Count; }
		public string GetPersistentMethodName (int index) { return m_PersistentCalls[index].methodName; }
		public Object GetPersistentTarget (int index) { return m_PersistentCalls[index].target; }

		public abstract void RemoveAllListeners ();

		// Persistent calls first, then the runtime listeners (as Unity); an exception is logged and the next goes on.
		protected void InvokeAll (bool hasArg, object arg, Action runtime)
		{
			EngineHost.s_ScriptDepth++;
			try {
				foreach (PersistentCall call in m_PersistentCalls.ToArray ()) {
					if (!call.target)
						continue;
					if (!Messages.Has (call.target, call.methodName)) {
						Debug.LogError ("Missing method " + call.methodName + " on " + call.target);
						continue;
					}
					bool has = call.argument != null || hasArg;
					Messages.Call (call.target, call.methodName, has, call.argument ?? arg, true);
				}
				runtime ();
			} finally {
				EngineHost.s_ScriptDepth--;
			}
		}

		protected static void Call<TDelegate> (List<TDelegate> listeners, Action<TDelegate> invoke)
		{
			foreach (TDelegate d in listeners.ToArray ())
				try {
					invoke (d);
				} catch (Exception e) {
					Debug.LogException (e);
				}
		}
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		[NonSerialized] List<UnityAction> m_Calls = new List<UnityAction> ();

		public void AddListener (UnityAction call) { m_Calls.Add (call); }
		public void RemoveListener (UnityAction call) { m_Calls.Remove (call); }
		public override void RemoveAllListeners () { m_Calls.Clear (); }
		public void Invoke () { InvokeAll (false, null, () => Call (m_Calls, d => d ())); }
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		[NonSerialized] List<UnityAction<T0>> m_Calls = new List<UnityAction<T0>> ();

		public void AddListener (UnityAction<T0> call) { m_Calls.Add (call); }
		public void RemoveListener (UnityAction<T0> call) { m_Calls.Remove (call); }
		public override void RemoveAllListeners () { m_Calls.Clear (); }
		public void Invoke (T0 arg0) { InvokeAll (true, arg0, () => Call (m_Calls, d => d (arg0))); }
	}
}
