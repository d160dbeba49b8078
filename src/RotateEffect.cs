/*
 * Spins this object about its local z axis at 60 degrees per second, in a direction picked at
 * random, each way equally likely, when it wakes.
 */
using UnityEngine;

public class RotateEffect : MonoBehaviour {
	
	private Transform particleTransform;
	private int rotationFactor;

	void Awake () {
		particleTransform = transform;
		if (Random.Range(0,2) == 0) {
			rotationFactor = 60;
		} else {
			rotationFactor = -60;
		}
	}

	void Update () {
		particleTransform.Rotate(0,0,rotationFactor * Time.deltaTime);
	}

}
