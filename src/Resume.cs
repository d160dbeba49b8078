using UnityEngine;
using UnityEngine.SceneManagement;

public class Resume : MonoBehaviour {

	// Use this for initialization
	void Start () {
	

	


	}
	
	// Update is called once per frame
	void Update () {
	
	
	}
	public void resumeGame(){


		// Restores normal time flow after a pause set timeScale lower.
		Time.timeScale = 1;

		

	}

}
