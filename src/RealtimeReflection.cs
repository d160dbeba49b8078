using UnityEngine;

public class RealtimeReflection : MonoBehaviour {

	ReflectionProbe probe;
	// Use this for initialization
	void Awake () {
	
		probe = GetComponent <ReflectionProbe> ();
	}
	
	// Update is called once per frame
	void Update () {
	
		// Mirrors the camera across y = 0 and re-renders the probe every frame.
		probe.transform.position = new Vector3 (Camera.main.transform.position.x,Camera.main.transform.position.y * -1, Camera.main.transform.position.z);
		probe.RenderProbe ();
	
	}
}
