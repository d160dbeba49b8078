using UnityEngine;

public class TranslateObject : MonoBehaviour {

	// TranslationAmount is units per second along local axes, independent of frame rate.
	public Vector3 TranslationAmount;

	// Update is called once per frame
	void Update () {
	
		transform.Translate (TranslationAmount * Time.deltaTime);
	
	}
}
