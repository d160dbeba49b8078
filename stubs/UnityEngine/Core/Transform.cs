// Stand-in for UnityEngine.Transform (Unity 5 API): a real parent/child hierarchy with local and world position, rotation, scale.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Vector3 m_LocalPosition = Vector3.zero;
		internal Quaternion m_LocalRotation = Quaternion.identity;
		internal Vector3 m_LocalScale = Vector3.one;
		internal Transform m_Parent;
		internal readonly List<Transform> children = new List<Transform> ();

		protected internal Transform () { }

		internal void CopyLocal (Transform t) { m_LocalPosition = t.m_LocalPosition; m_LocalRotation = t.m_LocalRotation; m_LocalScale = t.m_LocalScale; }

		public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
		public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = value; } }
		public Vector3 localEulerAngles { get { return m_LocalRotation.eulerAngles; } set { m_LocalRotation = Quaternion.Euler (value); } }

		public Vector3 position {
			get { return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint (m_LocalPosition); }
			set { m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint (value); }
		}
		public Quaternion rotation {
			get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
			set { m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse (m_Parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }
		/// <summary>
		/// Scales are multiplied axis by axis with rotations ignored, so a rotated child under a
		/// non-uniformly scaled parent can get a different value than in Unity, which derives
		/// lossyScale from the world matrix.
		/// </summary>
		public Vector3 lossyScale { get { return m_Parent == null ? m_LocalScale : Vector3.Scale (m_Parent.lossyScale, m_LocalScale); } }

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint (Vector3 p)
		{
			Vector3 v = m_LocalPosition + m_LocalRotation * Vector3.Scale (m_LocalScale, p);
			return m_Parent == null ? v : m_Parent.TransformPoint (v);
		}
		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 v = m_Parent == null ? p : m_Parent.InverseTransformPoint (p);
			return Divide (Quaternion.Inverse (m_LocalRotation) * (v - m_LocalPosition), m_LocalScale);
		}
		public Vector3 TransformDirection (Vector3 d) { return rotation * d; }
		static Vector3 Divide (Vector3 v, Vector3 s)
		{
			return new Vector3 (s.x == 0f ? 0f : v.x / s.x, s.y == 0f ? 0f : v.y / s.y, s.z == 0f ? 0f : v.z / s.z);
		}

		public void Translate (Vector3 translation) { Translate (translation, Space.Self); }
		public void Translate (Vector3 translation, Space relativeTo)
		{
			position += relativeTo == Space.Self ? TransformDirection (translation) : translation;
		}
		public void Translate (float x, float y, float z) { Translate (new Vector3 (x, y, z), Space.Self); }

		public void Rotate (Vector3 eulerAngles) { Rotate (eulerAngles, Space.Self); }
		public void Rotate (Vector3 eulerAngles, Space relativeTo) { ApplyRotation (Quaternion.Euler (eulerAngles), relativeTo); }
		public void Rotate (float xAngle, float yAngle, float zAngle) { Rotate (new Vector3 (xAngle, yAngle, zAngle), Space.Self); }
		void ApplyRotation (Quaternion q, Space relativeTo)
		{
			if (relativeTo == Space.Self)
				m_LocalRotation = m_LocalRotation * q;
			else
				rotation = q * rotation;
		}

		public void LookAt (Transform target) { LookAt (target.position, Vector3.up); }
		public void LookAt (Vector3 worldPosition) { LookAt (worldPosition, Vector3.up); }
		public void LookAt (Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 dir = worldPosition - position;
			if (dir.sqrMagnitude > 1e-10f)
				rotation = Quaternion.LookRotation (dir, worldUp);
		}

		// Hierarchy
		public Transform parent { get { return m_Parent; } set { SetParent (value, true); } }
		public Transform root { get { Transform t = this; while (t.m_Parent != null) t = t.m_Parent; return t; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index)
		{
			if (index < 0 || index >= children.Count)
				throw new UnityException ("Transform child out of bounds");
			return children[index];
		}
		public bool IsChildOf (Transform p) { for (Transform t = this; t != null; t = t.m_Parent) if (t == p) return true; return false; }

		public void SetParent (Transform p) { SetParent (p, true); }
		public void SetParent (Transform p, bool worldPositionStays)
		{
			if (p == m_Parent)
				return;
			if (p != null && p.IsChildOf (this)) {
				Debug.LogError ("Cannot make " + name + " a child of its own descendant " + p.name);
				return;
			}
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			Reparent (p);
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
				m_LocalScale = m_Parent == null ? scale : Divide (scale, m_Parent.lossyScale);
			}
			EngineHost.RefreshActivation (gameObject);
		}
		// Moves this transform under p (at the end of its children) without touching local values or sending messages.
		internal void Reparent (Transform p)
		{
			if (m_Parent != null)
				m_Parent.children.Remove (this);
			m_Parent = p;
			if (p != null)
				p.children.Add (this);
		}

		public void DetachChildren ()
		{
			foreach (Transform child in children.ToArray ())
				child.SetParent (null, true);
		}

		// A child by name or by path "a/b" (inactive children too).
		public Transform Find (string name)
		{
			Transform t = this;
			foreach (string part in name.Split ('/')) {
				if (part.Length == 0)
					continue;
				Transform next = null;
				if (part == "..")
					next = t.m_Parent;
				else
					foreach (Transform child in t.children)
						if (child.name == part) {
							next = child;
							break;
						}
				if (next == null)
					return null;
				t = next;
			}
			return t;
		}
		public Transform FindChild (string name) { return Find (name); }
	}

	public class UnityException : Exception
	{
		public UnityException (string message) : base (message) { }
	}
}
