using UnityEngine;

/// <summary>
/// While enabled, keeps its object free of any parent (keeping its place in the world), so it no
/// longer moves with what carried it.
/// </summary>
public class DeAttachParent : MonoBehaviour
{
	void OnEnable ()
	{
		Detach ();
	}

	void Update ()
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
