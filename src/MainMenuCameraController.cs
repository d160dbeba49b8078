using UnityEngine;

public class MainMenuCameraController : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		Invoke ("animate", 3);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void animate ()
	{
		GetComponent<TranslateObject > ().enabled = true;
	}
}
