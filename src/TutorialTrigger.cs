/*
 * Shows tutorial popups by level. Level 0 keeps JoystickPopup. Level 1 keeps ChaseToKill, hidden
 * and blank until an Enemy first enters this trigger, which shows it and logs one analytics event.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialTrigger : MonoBehaviour {

    bool check;
    GameObject ChasePopup;

	// Use this for initialization
	void Awake () {
        
        // GameObject.Find only sees active objects, so both popups must be active at Awake or the
        // following calls throw.
        if(UserPrefs.currentLevel != 0)
        {
            GameObject.Find("JoystickPopup").SetActive(false);
        }

        if(UserPrefs.currentLevel != 1)
        {
            GameObject.Find("ChaseToKill").SetActive(false);
        }
        if (UserPrefs.currentLevel == 1)
        {
            ChasePopup = GameObject.Find("ChaseToKill");
            ChasePopup.GetComponent<Image>().enabled = false;
            ChasePopup.transform.GetChild(0).GetComponent<Text>().text = string.Empty;
        }
	}
	
    void Update()
    {
      
    }

    void OnTriggerEnter(Collider col)
    {
        // check makes the popup and event fire at most once.
        if (col.gameObject.CompareTag("Enemy") && UserPrefs.currentLevel == 1 && !check)
        {
            check = true;
            ChasePopup.GetComponent<Image>().enabled = true;
            ChasePopup.transform.GetChild(0).GetComponent<Text>().text = "Chase To Kill";
            SingeltonBase<GAManager>.Instance.LogDesignEvent("Tutorial:ChaseEnabled");
        }
    }
}
