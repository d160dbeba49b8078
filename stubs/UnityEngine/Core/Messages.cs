// Part of the engine stand-in: Unity's messages by name (Awake, Update, SendMessage, Invoke, persistent listeners),
// found by reflection on public or private methods declared in the class or a base class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Messages
	{
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<(Type, string), MethodInfo[]> s_Cache = new Dictionary<(Type, string), MethodInfo[]> ();

		// Methods named name with 0 or 1 parameter, the most derived first.
		static MethodInfo[] Find (Type type, string name)
		{
			if (s_Cache.TryGetValue ((type, name), out MethodInfo[] found))
				return found;
			List<MethodInfo> list = new List<MethodInfo> ();
			for (Type t = type; t != null && t != typeof (object); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods (Flags))
					if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters ().Length <= 1)
						list.Add (m);
			found = list.ToArray ();
			s_Cache[(type, name)] = found;
			return found;
		}

		internal static bool Has (object target, string name) { return Find (target.GetType (), name).Length > 0; }

		// Sends message name to behaviour mb (an IEnumerator result runs as a coroutine). False when mb has no such method.
		internal static bool Send (MonoBehaviour mb, string name, bool hasArg = false, object arg = null)
		{
			if (!Has (mb, name))
				return false;
			Call (mb, name, hasArg, arg, true);
			return true;
		}

		// Calls target.name(arg) (or target.name()), logging an exception it throws as an error; returns its result.
		internal static object Call (object target, string name, bool hasArg, object arg, bool runCoroutine)
		{
			MethodInfo[] methods = Find (target.GetType (), name);
			if (methods.Length == 0)
				return null;
			MethodInfo method = methods[0];
			foreach (MethodInfo m in methods)
				if ((m.GetParameters ().Length == 1) == hasArg) {
					method = m;
					break;
				}
			ParameterInfo[] ps = method.GetParameters ();
			object[] args = null;
			if (ps.Length == 1) {
				if (!TryConvert (arg, ps[0].ParameterType, out object value)) {
					Debug.LogError ("Failed to call function " + name + " of class " + target.GetType ().Name + ": the argument " + arg + " is not a " + ps[0].ParameterType.Name);
					return null;
				}
				args = new[] { value };
			}
			object result;
			EngineHost.s_ScriptDepth++;
			try {
				result = method.Invoke (target, BindingFlags.DoNotWrapExceptions, null, args, null);
			} catch (Exception e) {
				Debug.LogException (e);
				return null;
			} finally {
				EngineHost.s_ScriptDepth--;
			}
			if (runCoroutine && result is IEnumerator routine && target is MonoBehaviour mb)
				mb.StartCoroutine (routine);
			return result;
		}

		static bool TryConvert (object arg, Type type, out object value)
		{
			value = arg;
			if (arg == null) {
				value = type.IsValueType ? Activator.CreateInstance (type) : null;
				return true;
			}
			if (type.IsInstanceOfType (arg))
				return true;
			try {
				if (type.IsEnum) {
					value = arg is string s ? Enum.Parse (type, s) : Enum.ToObject (type, arg);
					return true;
				}
				if (arg is IConvertible && (type.IsPrimitive || type == typeof (string))) {
					value = Convert.ChangeType (arg, type, System.Globalization.CultureInfo.InvariantCulture);
					return true;
				}
			} catch (Exception) {
			}
			return false;
		}
	}
}
