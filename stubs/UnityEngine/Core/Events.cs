// Stand-in for UnityEngine.Events (Unity 5 API): UnityEventBase, UnityEvent, UnityEvent<T0>, with the
// persistent (editor-set) listeners the host adds, which Instantiate copies and remaps like Unity's serialized calls.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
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

		// The persistent calls in order; an exception is logged and the next goes on.
		protected void InvokeAll (bool hasArg, object arg)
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
			} finally {
				EngineHost.s_ScriptDepth--;
			}
		}
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void Invoke () { InvokeAll (false, null); }
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		public void Invoke (T0 arg0) { InvokeAll (true, arg0); }
	}
}
