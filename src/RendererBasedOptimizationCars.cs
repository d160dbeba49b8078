/*
 * Pauses the parent's TrafficAI while this renderer is off-screen and resumes it when seen; Start
 * begins in the off-screen state.
 */
using UnityEngine;

public class RendererBasedOptimizationCars : MonoBehaviour {
	
	private TrafficAI AI;
	
	void Start() {
		AI = GetComponentInParent<TrafficAI>();
		OnBecameInvisible();
	}

	void OnBecameVisible()
	{	
		DisableEffects(true);
		if(AI)
			AI.enabled = true;
	}
	void OnBecameInvisible()
	{	
		DisableEffects(false);
		if(AI)
			AI.enabled = false;
	}

	private void DisableEffects(bool value)
	{	
	}
}
