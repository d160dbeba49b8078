/*
 * Waits two seconds after Start, then instantiates each prefab in ObjectToLoad at the origin, half
 * a second apart, in array order.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class LoadingObjects : MonoBehaviour
{
	public GameObject[] ObjectToLoad;

	void Start ()
	{
		StartCoroutine (loadObjects ());
	}

	IEnumerator loadObjects ()
	{
		yield return new WaitForSeconds (2);
		foreach (GameObject g in ObjectToLoad) {
			Instantiate (g, Vector3.zero, Quaternion.identity);
			yield return new WaitForSeconds (.5f);
		}
	}
}
