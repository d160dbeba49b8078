using UnityEngine;

/// <summary>
/// Base of the scripts that exist once in a scene. Instance is that scene's object, found on first
/// use and found again after a scene load destroyed it.
/// </summary>
public class SingletonForScripts<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
				instance = (T)FindObjectOfType(typeof(T));
			return instance;
		}
	}
}
