using UnityEngine;

/// <summary>
/// Base of the managers that live across scenes. Instance finds the manager in the scene, or
/// creates a GameObject named after T holding it, and keeps it across scene loads.
/// </summary>
public class SingeltonBase<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get
		{
			// A destroyed manager compares equal to null, so a new one is found or made.
			if (instance == null)
			{
				instance = (T)FindObjectOfType(typeof(T));
				if (instance == null)
				{
					GameObject manager = new GameObject(typeof(T).Name);
					instance = manager.AddComponent<T>();
				}
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}
}
