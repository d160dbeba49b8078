// Stand-in for UnityEngine.GameObject (Unity 5 API): components, activation, tags, Find by name/path/tag, SendMessage.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool isAsset;              // built by a prefab factory: outside the scene, no messages
		internal bool dontDestroyOnLoad;    // set on roots by DontDestroyOnLoad
		internal Transform m_Transform;
		bool m_Active = true;
		string m_Tag = "Untagged";

		public GameObject () : this ("New Game Object") { }
		public GameObject (string name)
		{
			this.name = name;
			m_Transform = new Transform ();
			Attach (m_Transform);
			EngineHost.RegisterObject (this);
		}

		public Transform transform { get { return m_Transform; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any int is kept as the layer in this stub, unlike Unity, which accepts only 0 to 31 and
		/// logs an error for other values.
		/// </summary>
		public int layer { get; set; }
		public bool isStatic { get; set; }
		public string tag {
			get { return m_Tag; }
			// Any non-null string is accepted as a tag in this stub, unlike Unity, which throws
			// for a tag that is not defined.
			set { if (value == null) throw new ArgumentNullException ("tag"); m_Tag = value; }
		}
		public bool CompareTag (string tag) { return m_Tag == tag; }

		public bool activeSelf { get { return m_Active; } }
		// Active flags of this object and its parents, whatever the object is (asset or scene).
		internal bool ActiveChain { get { return m_Active && (m_Transform.parent == null || m_Transform.parent.gameObject.ActiveChain); } }
		public bool activeInHierarchy { get { return !isAsset && !IsDestroyed && ActiveChain; } }
		public void SetActive (bool value)
		{
			if (m_Active == value)
				return;
			m_Active = value;
			EngineHost.RefreshActivation (this);
		}
		internal void SetActiveQuiet (bool value) { m_Active = value; }

		// Components
		internal void Attach (Component c)
		{
			c.m_GameObject = this;
			components.Add (c);
			if (c is MonoBehaviour mb)
				EngineHost.RegisterBehaviour (mb);
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }
		/// <summary>
		/// There is no DisallowMultipleComponent check here, so a second such component is added,
		/// where Unity refuses it with an error.
		/// </summary>
		public Component AddComponent (Type componentType)
		{
			if (componentType == null || !typeof (Component).IsAssignableFrom (componentType) || componentType.IsAbstract) {
				Debug.LogError ("AddComponent asking for invalid type " + componentType);
				return null;
			}
			if (typeof (Transform).IsAssignableFrom (componentType)) {
				if (!componentType.IsInstanceOfType (m_Transform))
					ReplaceTransform (componentType);
				return m_Transform;
			}
			foreach (RequireComponent rc in componentType.GetCustomAttributes (typeof (RequireComponent), true))
				if (rc.m_Type0 != null && GetComponent (rc.m_Type0) == null)
					AddComponent (rc.m_Type0);
			Component c;
			try {
				c = (Component)Activator.CreateInstance (componentType, true);
			} catch (TargetInvocationException e) {
				Debug.LogException (e.InnerException ?? e);
				return null;
			}
			Attach (c);
			EngineHost.ComponentAdded (c);
			return c;
		}

		// Swaps the Transform for a subclass (RectTransform), keeping parent, children, local values and sibling place.
		internal Transform ReplaceTransform (Type type)
		{
			Transform old = m_Transform;
			Transform t = (Transform)Activator.CreateInstance (type, true);
			t.m_GameObject = this;
			t.CopyLocal (old);
			t.m_Parent = old.m_Parent;
			if (t.m_Parent != null)
				t.m_Parent.children[t.m_Parent.children.IndexOf (old)] = t;
			t.children.AddRange (old.children);
			foreach (Transform child in t.children)
				child.m_Parent = t;
			old.children.Clear ();
			old.m_Parent = null;
			old.IsDestroyed = true;
			components[components.IndexOf (old)] = t;
			m_Transform = t;
			return t;
		}

		public Component GetComponent (Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType (c))
					return c;
			return null;
		}
		public T GetComponent<T> ()
		{
			foreach (Component c in components)
				if (c is T t)
					return t;
			return default (T);
		}
		public T[] GetComponents<T> () { return Collect<T> (typeof (T), false, false).ToArray (); }

		public T GetComponentInChildren<T> () { return GetComponentInChildren<T> (false); }
		public T GetComponentInChildren<T> (bool includeInactive)
		{
			List<T> l = Collect<T> (typeof (T), true, includeInactive);
			return l.Count > 0 ? l[0] : default (T);
		}
		public T[] GetComponentsInChildren<T> () { return GetComponentsInChildren<T> (false); }
		public T[] GetComponentsInChildren<T> (bool includeInactive) { return Collect<T> (typeof (T), true, includeInactive).ToArray (); }

		public Component GetComponentInParent (Type type)
		{
			for (Transform t = m_Transform; t != null; t = t.parent)
				if (t.gameObject.ActiveChain) {
					Component c = t.gameObject.GetComponent (type);
					if (c != null)
						return c;
				}
			return null;
		}
		public T GetComponentInParent<T> () { return (T)(object)GetComponentInParent (typeof (T)); }

		// This object's components of type (and, with children, those of its descendants, depth first;
		// inactive objects only when includeInactive).
		List<T> Collect<T> (Type type, bool children, bool includeInactive)
		{
			List<T> found = new List<T> ();
			if (children && !includeInactive && !ActiveChain)
				return found;
			CollectInto (found, type, children, includeInactive);
			return found;
		}
		void CollectInto<T> (List<T> found, Type type, bool children, bool includeInactive)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType (c))
					found.Add ((T)(object)c);
			if (children)
				foreach (Transform child in m_Transform.children)
					if (includeInactive || child.gameObject.m_Active)
						child.gameObject.CollectInto (found, type, true, includeInactive);
		}

		// Messages
		public void SendMessage (string methodName) { SendMessage (methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage (string methodName, object value) { SendMessage (methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage (string methodName, SendMessageOptions options) { SendMessage (methodName, null, options); }
		public void SendMessage (string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour mb && !mb.IsDestroyed)
					received |= Messages.Send (mb, methodName, value != null, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}

		// Finding scene objects (active ones only)
		public static GameObject Find (string name)
		{
			if (string.IsNullOrEmpty (name))
				return null;
			bool rooted = name[0] == '/';
			if (rooted)
				name = name.Substring (1);
			int slash = name.IndexOf ('/');
			string first = slash < 0 ? name : name.Substring (0, slash);
			foreach (GameObject go in EngineHost.SceneObjects ()) {
				if (go.name != first || !go.activeInHierarchy || (rooted && go.m_Transform.parent != null))
					continue;
				if (slash < 0)
					return go;
				Transform t = go.m_Transform.Find (name.Substring (slash + 1));
				if (t != null && t.gameObject.activeInHierarchy)
					return t.gameObject;
			}
			return null;
		}
		public static GameObject FindWithTag (string tag) { return FindGameObjectWithTag (tag); }
		/// <summary>
		/// A tag that is not defined gives null here, and an empty array in FindGameObjectsWithTag,
		/// unlike Unity, which throws for it.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag)
		{
			if (tag == null)
				throw new ArgumentNullException ("tag");
			foreach (GameObject go in EngineHost.SceneObjects ())
				if (go.m_Tag == tag && go.activeInHierarchy)
					return go;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			if (tag == null)
				throw new ArgumentNullException ("tag");
			List<GameObject> found = new List<GameObject> ();
			foreach (GameObject go in EngineHost.SceneObjects ())
				if (go.m_Tag == tag && go.activeInHierarchy)
					found.Add (go);
			return found.ToArray ();
		}
	}
}
