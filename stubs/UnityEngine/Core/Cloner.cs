// Part of the engine stand-in: Object.Instantiate's deep clone of a GameObject hierarchy (Unity's serialization copy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

#pragma warning disable SYSLIB0050 // the Serializable / NonSerialized flags are what Unity's serializer reads

namespace UnityEngine
{
	// Every component is copied field by field (all instance fields below the core engine classes, public and private,
	// except [NonSerialized]). References to objects of the cloned hierarchy point into the clone; other
	// UnityEngine.Objects are kept. Arrays, List<T> and Dictionary<K,V> are copied, [Serializable] plain classes deep
	// copied; delegates are dropped (the clone keeps its constructor's value); other references are kept.
	internal static class Cloner
	{
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly object Skip = new object ();
		static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]> ();
		static readonly Dictionary<Type, bool> s_PlainStruct = new Dictionary<Type, bool> ();

		internal static Object Instantiate (Object original, InstantiatePose? pose)
		{
			if (original == null)
				throw new ArgumentException ("The Object you want to instantiate is null.");
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null) {
				Object copy = (Object)CreateInstance (original.GetType ());
				CopyFields (original, copy, original.GetType (), map, 0);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			GameObject clone = CloneObject (source, map);
			List<(Component, Component)> pairs = new List<(Component, Component)> ();
			foreach (KeyValuePair<Object, Object> kv in map)
				if (kv.Key is Component c && !(c is Transform && c.GetType () == typeof (Transform))) {
					CopyFields (c, kv.Value, c.GetType (), map, 0);
					pairs.Add ((c, (Component)kv.Value));
				}
			foreach ((Component o, Component n) in pairs)
				n.OnCloned (o);
			clone.name = source.name + "(Clone)";
			Transform t = clone.transform;
			t.localPosition = pose.HasValue ? pose.Value.position : source.transform.position;
			t.localRotation = pose.HasValue ? pose.Value.rotation : source.transform.rotation;
			EngineHost.RefreshActivation (clone);
			return map[original];
		}

		// A new GameObject (and children) with the same components, transform values and flags; no messages, no field copy.
		static GameObject CloneObject (GameObject src, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject (src.name);
			go.tag = src.tag;
			go.layer = src.layer;
			go.isStatic = src.isStatic;
			go.SetActiveQuiet (src.activeSelf);
			map[src] = go;
			foreach (Component c in src.components) {
				if (c is Transform st) {
					Transform t = st.GetType () == typeof (Transform) ? go.transform : go.ReplaceTransform (st.GetType ());
					t.CopyLocal (st);
					map[st] = t;
					continue;
				}
				Component n = (Component)CreateInstance (c.GetType ());
				if (c is Behaviour b)
					((Behaviour)n).m_Enabled = b.m_Enabled;
				go.Attach (n);
				map[c] = n;
			}
			foreach (Transform child in src.transform.children)
				CloneObject (child.gameObject, map).transform.Reparent (go.transform);
			return go;
		}

		static object CreateInstance (Type type)
		{
			try {
				return Activator.CreateInstance (type, true);
			} catch (MissingMethodException) {
				object o = RuntimeHelpers.GetUninitializedObject (type);
				if (o is Object uo)
					uo.InitObject ();
				return o;
			}
		}

		static bool IsCoreType (Type t)
		{
			return t == typeof (Object) || t == typeof (Component) || t == typeof (Behaviour) || t == typeof (MonoBehaviour)
				|| t == typeof (Transform) || t == typeof (GameObject) || t == typeof (object) || t == typeof (ValueType);
		}

		static FieldInfo[] Fields (Type type)
		{
			if (!s_Fields.TryGetValue (type, out FieldInfo[] fields)) {
				List<FieldInfo> list = new List<FieldInfo> ();
				for (Type t = type; t != null && !IsCoreType (t); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields (Flags))
						if ((f.Attributes & FieldAttributes.NotSerialized) == 0 && !f.IsLiteral)
							list.Add (f);
				s_Fields[type] = fields = list.ToArray ();
			}
			return fields;
		}

		static void CopyFields (object src, object dst, Type type, Dictionary<Object, Object> map, int depth)
		{
			foreach (FieldInfo f in Fields (type)) {
				object v = CloneValue (f.GetValue (src), map, depth);
				if (v != Skip)
					f.SetValue (dst, v);
			}
		}

		static object CloneValue (object v, Dictionary<Object, Object> map, int depth)
		{
			// A null reference stays null here, while Unity's serializer fills a null field of a
			// [Serializable] class with a new instance.
			if (v == null)
				return null;
			Type t = v.GetType ();
			if (t.IsPrimitive || t.IsEnum || v is string)
				return v;
			if (v is Object uo)
				return map.TryGetValue (uo, out Object mapped) ? mapped : uo;
			if (v is Delegate)
				return Skip;
			if (depth > 10)
				return v;
			if (t.IsValueType) {
				if (!IsPlainStruct (t))
					CopyFields (v, v, t, map, depth + 1); // v is a fresh box of the field's value
				return v;
			}
			if (v is Array a) {
				Array copy = Array.CreateInstance (t.GetElementType (), a.Length);
				for (int i = 0; i < a.Length; i++) {
					object e = CloneValue (a.GetValue (i), map, depth + 1);
					copy.SetValue (e == Skip ? null : e, i);
				}
				return copy;
			}
			// Dictionaries are copied here although Unity does not serialize them; in Unity the
			// clone keeps the value its constructor gave.
			if (t.IsGenericType && (t.GetGenericTypeDefinition () == typeof (List<>) || t.GetGenericTypeDefinition () == typeof (Dictionary<,>))) {
				if (v is IList list) {
					IList copy = (IList)Activator.CreateInstance (t);
					foreach (object e in list) {
						object c = CloneValue (e, map, depth + 1);
						copy.Add (c == Skip ? null : c);
					}
					return copy;
				}
				IDictionary dict = (IDictionary)v, dcopy = (IDictionary)Activator.CreateInstance (t);
				foreach (DictionaryEntry e in dict) {
					object c = CloneValue (e.Value, map, depth + 1);
					dcopy[CloneValue (e.Key, map, depth + 1)] = c == Skip ? null : c;
				}
				return dcopy;
			}
			if (v is Events.UnityEventBase || (t.Attributes & TypeAttributes.Serializable) != 0 && !(t.Namespace ?? "").StartsWith ("System", StringComparison.Ordinal)) {
				object copy = CreateInstance (t);
				CopyFields (v, copy, t, map, depth + 1);
				return copy;
			}
			// Anything else, such as an instance of a class not marked [Serializable], is shared
			// with the original, where Unity does not copy it and the clone keeps its
			// constructor's value.
			return v;
		}

		// A struct with no reference fields (Vector3, Color...): copied as is.
		static bool IsPlainStruct (Type t)
		{
			if (!s_PlainStruct.TryGetValue (t, out bool plain)) {
				plain = true;
				foreach (FieldInfo f in Fields (t)) {
					Type ft = f.FieldType;
					if (!(ft.IsPrimitive || ft.IsEnum || (ft.IsValueType && ft != t && IsPlainStruct (ft))))
						plain = false;
				}
				s_PlainStruct[t] = plain;
			}
			return plain;
		}
	}
}
