using UnityEngine;

public class TapStreamManager : MonoBehaviour {

	// Use this for initialization

	void Awake() {
		// Keeps this object across scene loads, so it is not destroyed and recreated with each
		// scene.
		DontDestroyOnLoad (this);
	}

	void Start () {
		// Tracking is not started when UserPrefs.isAmazonBuild is set.
		if (!UserPrefs.isAmazonBuild) {
			var config = new Tapstream.Config();
			// Create a single instance (developerSecret should always be a constant so this is typically called once per program run):
			Tapstream.Create ("YOUR_ACCOUNT_NAME", "YOUR_DEVELOPER_SECRET", config);
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
