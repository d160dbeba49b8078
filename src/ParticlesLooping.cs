/*
 * On each enable, turns looping on for the ParticleSystem here and on its direct children. One
 * second later it turns looping off, so the effects finish their current cycle and stop.
 */
using UnityEngine;
using System.Collections;

public class ParticlesLooping : MonoBehaviour {

	// Use this for initialization
	void OnEnable () {

		EnableParicleLoop(true);
		
		StartCoroutine(DisableParticleLoop());

	}
	
	IEnumerator DisableParticleLoop() {
		yield return new WaitForSeconds(1f);
		EnableParicleLoop(false);
		yield return new WaitForSeconds(2f);
	}

	void EnableParicleLoop(bool value) {
		if(gameObject.GetComponent<ParticleSystem>()) {
			gameObject.GetComponent<ParticleSystem>().loop = value;
		}
		for(int i = 0; i < gameObject.transform.childCount; i++) {
			if(gameObject.transform.GetChild(i).GetComponent<ParticleSystem>()) {
				gameObject.transform.GetChild(i).GetComponent<ParticleSystem>().loop = value;
			}
		}
	}
}
