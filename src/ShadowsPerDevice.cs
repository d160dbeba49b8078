/*
 * Applies a per-device shadow setting once in Awake to the assigned renderers and lights.
 */
using UnityEngine;

public class ShadowsPerDevice : MonoBehaviour {

	public MeshRenderer[] ObjectsCastingShadows;
	public MeshRenderer[] ObjectsReciveingShadows;
	public Light[] Lights;

	private int CastShadowsLength;
	private int ReciveShadowsLength;
	private int LightsLength;


	// Use this for initialization
	void Awake () {
	
		// Shadows are turned off when support is flagged off or SystemMemorySize is below 1000.
		// For example, support true with 2048 enables them.
		if (!StaticVariables.supportShadows || StaticVariables.SystemMemorySize < 1000) {
			DisableShadows ();
		} else if (StaticVariables.supportShadows || StaticVariables.SystemMemorySize >= 1000) {
			EnableShadows ();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void DisableShadows(){

		CastShadowsLength = ObjectsCastingShadows.Length;
		ReciveShadowsLength = ObjectsReciveingShadows.Length;
		LightsLength = Lights.Length;

		for (int i = 0; i < CastShadowsLength; i++) {
			// Disabling clears both casting and receiving, and sets every listed light to no
			// shadows.
			ObjectsCastingShadows [i].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		}

		for(int i = 0; i < ReciveShadowsLength; i++){
			ObjectsReciveingShadows [i].receiveShadows = false;
		}

		for(int i = 0; i < LightsLength; i++){
			Lights [i].shadows = LightShadows.None;
		}

	
	}

	void EnableShadows(){


		CastShadowsLength = ObjectsCastingShadows.Length;
		ReciveShadowsLength = ObjectsReciveingShadows.Length;
		LightsLength = Lights.Length;

		for (int i = 0; i < CastShadowsLength; i++) {
			ObjectsCastingShadows [i].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
		}

		for(int i = 0; i < ReciveShadowsLength; i++){
			ObjectsReciveingShadows [i].receiveShadows = true;
		}

		for(int i = 0; i < LightsLength; i++){
			// The enabled path always uses hard shadows, never soft.
			Lights [i].shadows = LightShadows.Hard;
		}




	}

}
