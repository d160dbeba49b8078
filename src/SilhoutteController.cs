/*
 * When the player enters the trigger, shows a popup naming the character to find in the world.
 */
using UnityEngine;
using UnityEngine.UI;

public class SilhoutteController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider obj){
		if (obj.gameObject.tag.Equals ("Player")) {
			GameObject decorateHomePopUp = (GameObject)Instantiate(Resources.Load("uGUIMenus/DecorateHomePopup"));
			// Takes the object name up to "Silhoutte" and capitalises its first letter. For
			// example, "robotSilhoutte" becomes "Robot". The name must contain that text and
			// something before it.
			string playerName = name.Remove (name.IndexOf ("Silhoutte"));
			decorateHomePopUp.transform.FindChild ("Panel/lbl_congratulations").GetComponent<Text> ().text = "Find \n" + playerName.Substring(0,1).ToUpper() + playerName.Substring(1) + "\n in the \nworld to unlock";

		}
	}
}
