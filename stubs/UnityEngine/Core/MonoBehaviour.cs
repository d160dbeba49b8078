// Stand-in for UnityEngine.MonoBehaviour (Unity 5 API): message state, Invoke timers and coroutines on game time.
using System;
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;         // Awake sent
		internal bool activeEnabled;  // OnEnable sent, OnDisable not yet
		internal bool started;        // Start sent

		public static void print (object message) { Debug.Log (message); }

		// Invoke: methodName is called by name after time seconds of game time (then every repeatRate seconds).
		public void Invoke (string methodName, float time) { Invoker.Add (this, methodName, time, -1f); }
		public void InvokeRepeating (string methodName, float time, float repeatRate) { Invoker.Add (this, methodName, time, repeatRate); }
		public void CancelInvoke () { Invoker.Cancel (this, null); }
		public void CancelInvoke (string methodName) { Invoker.Cancel (this, methodName); }

		// Coroutines
		public Coroutine StartCoroutine (IEnumerator routine) { return Coroutine.Start (this, routine, null); }
		public void StopCoroutine (string methodName) { Coroutine.Stop (this, c => c.methodName == methodName); }
		public void StopAllCoroutines () { Coroutine.Stop (this, c => true); }
	}
}
