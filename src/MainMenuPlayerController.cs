using UnityEngine;
public class MainMenuPlayerController : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		Invoke (	"startWalk", 3);
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void startWalk ()
	{
		
		GetComponent<Animator>().SetBool("IsWalk",true);
		GetComponent<TranslateObject >().enabled=true;
	}
}
