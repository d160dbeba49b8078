using UnityEngine;

/// <summary>
/// Holds the UI sprites (on the Referrer object) that menus swap in by name, e.g. "Sound" and "Sound-p".
/// </summary>
public class ReferenceScript : MonoBehaviour
{
	public Sprite[] sprites;

	public Sprite GetSprite (string name)
	{
		foreach (Sprite sprite in sprites) {
			if (sprite && sprite.name.Equals (name)) {
				return sprite;
			}
		}
		Debug.LogWarning ("ReferenceScript: no sprite named " + name);
		return null;
	}
}
