using UnityEngine;

public class NoMoreAds : MonoBehaviour {

	// Use this for initialization
	void Start () {	
    }
	
	// Update is called once per frame
	void Update () {	
	}

	public void OnBtnCancel(){	
		Destroy(GameObject.FindGameObjectWithTag("NoMoreAds"));
	}
}
