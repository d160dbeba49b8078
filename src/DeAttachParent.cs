using UnityEngine;

/// <summary>
/// When enabled, frees its object of any parent (keeping its place in the world), so it no longer
/// moves with what carried it.
/// </summary>
public class DeAttachParent : MonoBehaviour
{
	void OnEnable ()
	{
		Detach ();
	}

	void Detach ()
	{
		if (transform.parent != null) {
			transform.parent = null;
		}
	}
}
