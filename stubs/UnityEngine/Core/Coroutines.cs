// Stand-in for UnityEngine.Coroutine, YieldInstruction, WaitForSeconds, WaitForEndOfFrame and the
// engine's coroutine and Invoke schedulers (game time: timeScale 0 pauses WaitForSeconds and Invoke).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;
		public WaitForSeconds (float seconds) { m_Seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		static readonly List<Coroutine> s_Running = new List<Coroutine> ();

		internal MonoBehaviour owner;
		internal string methodName;
		internal bool done;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator> ();
		// what the coroutine waits for
		int yieldFrame;
		bool endOfFrame;
		double resumeTime;
		Coroutine waitCoroutine;
		AsyncOperation waitOperation;

		Coroutine () { }

		internal static void Reset () { s_Running.Clear (); }

		internal static Coroutine Start (MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null)
				throw new NullReferenceException ("routine is null");
			if (!owner.gameObject.activeInHierarchy) {
				Debug.LogError ("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = owner, methodName = methodName };
			c.stack.Push (routine);
			s_Running.Add (c);
			c.Advance ();
			return c;
		}

		internal static void Stop (MonoBehaviour owner, Predicate<Coroutine> match)
		{
			foreach (Coroutine c in s_Running)
				if (ReferenceEquals (c.owner, owner) && match (c))
					c.done = true;
		}

		// Runs the coroutine to its next yield and records what it waits for.
		void Advance ()
		{
			while (!done) {
				if (stack.Count == 0) {
					done = true;
					return;
				}
				IEnumerator e = stack.Peek ();
				bool moved;
				try {
					moved = e.MoveNext ();
				} catch (Exception ex) {
					Debug.LogException (ex);
					done = true;
					return;
				}
				if (done)
					return;
				if (!moved) {
					stack.Pop ();
					continue;
				}
				object y = e.Current;
				if (y is IEnumerator nested) {
					stack.Push (nested);
					continue;
				}
				yieldFrame = Time.frameCount;
				endOfFrame = y is WaitForEndOfFrame;
				resumeTime = y is WaitForSeconds w ? Time.s_Time + w.m_Seconds : 0.0;
				waitCoroutine = y as Coroutine;
				waitOperation = y as AsyncOperation;
				return;
			}
		}

		bool Ready (bool endOfFramePhase)
		{
			if (endOfFrame)
				return endOfFramePhase;
			if (endOfFramePhase || yieldFrame >= Time.frameCount)
				return false;
			if (waitCoroutine != null)
				return waitCoroutine.done;
			if (waitOperation != null)
				return waitOperation.isDone;
			return Time.s_Time >= resumeTime - 1e-5;
		}

		// Resumes every coroutine whose wait is over (the per-frame phase, or the end-of-frame phase).
		internal static void RunAll (bool endOfFramePhase)
		{
			foreach (Coroutine c in s_Running.ToArray ()) {
				if (c.done)
					continue;
				if (c.owner.IsDestroyed) {
					c.done = true;
					continue;
				}
				if (c.Ready (endOfFramePhase))
					c.Advance ();
			}
			s_Running.RemoveAll (c => c.done);
		}
	}

	// Invoke / InvokeRepeating timers.
	internal static class Invoker
	{
		sealed class Entry
		{
			public MonoBehaviour owner;
			public string name;
			public double due;
			public float rate;
			public bool cancelled;
		}

		static readonly List<Entry> s_Entries = new List<Entry> ();

		internal static void Reset () { s_Entries.Clear (); }

		internal static void Add (MonoBehaviour owner, string name, float time, float rate)
		{
			s_Entries.Add (new Entry { owner = owner, name = name, due = Time.s_Time + Math.Max (0f, time), rate = rate });
		}

		internal static void Cancel (MonoBehaviour owner, string name)
		{
			foreach (Entry e in s_Entries)
				if (ReferenceEquals (e.owner, owner) && (name == null || e.name == name))
					e.cancelled = true;
		}

		internal static void RunAll ()
		{
			foreach (Entry e in s_Entries.ToArray ()) {
				if (e.cancelled || e.owner.IsDestroyed) {
					e.cancelled = true;
					continue;
				}
				if (Time.s_Time < e.due - 1e-5)
					continue;
				if (e.rate > 0f)
					e.due += e.rate;
				else if (e.rate == 0f)
					e.due = Time.s_Time + 1e-9;
				else
					e.cancelled = true;
				if (!Messages.Has (e.owner, e.name))
					Debug.LogError ("Trying to Invoke method: " + e.owner.GetType ().Name + "." + e.name + " couldn't be called.");
				else
					Messages.Call (e.owner, e.name, false, null, true);
			}
			s_Entries.RemoveAll (e => e.cancelled);
		}
	}
}
