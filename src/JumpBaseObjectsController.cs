/*
 * Keeps only the child whose index matches the current level and deactivates all the others. The
 * kept child is deactivated 20 seconds later.
 */
using UnityEngine;
using System.Collections;
using PicaVoxel;
using Pathfinding;

public class JumpBaseObjectsController : MonoBehaviour {
	
	// Use this for initialization
	void Start ()
	{

		for (int i = 0; i < transform.childCount; i++) {
			// If the current level is not below the child count, no index matches and every child
			// is deactivated at once.
			if (i != UserPrefs.currentLevel) {
				transform.GetChild (i).gameObject.SetActive (false);
			} else {
				StartCoroutine (DisableCurrentObj (transform.GetChild (i).gameObject));
			}
		}

	}
	
	IEnumerator DisableCurrentObj(GameObject currObj)
	{
		// WaitForSeconds uses scaled time, so the 20 seconds stretch if the time scale is lowered.
		yield return new WaitForSeconds(20);
		currObj.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
