/*
 * Stops this object's particle system 3 seconds after it wakes.
 */
using UnityEngine;

public class StopParticles : MonoBehaviour {
	
	const float stopTime = 3f;
	ParticleSystem successEffect;

	void Awake () {
		successEffect = GetComponent<ParticleSystem>();
		Invoke ("stopParticles", stopTime);
	}

	void stopParticles () {
		successEffect.Stop ();
	}
}
