// Stand-in for UnityEngine.RectTransform (Unity 5 API): the Transform of UI objects.
namespace UnityEngine
{
	// anchoredPosition is the local x/y position (anchors in the middle of the parent); sizeDelta the rectangle's size.
	// gameObject.AddComponent<RectTransform>() replaces the object's Transform (see GameObject.ReplaceTransform).
	public sealed class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2 (100f, 100f);
		RectTransform () { }
		public Vector2 anchoredPosition {
			set { m_LocalPosition = new Vector3 (value.x, value.y, m_LocalPosition.z); }
		}
	}
}
