using UnityEngine;

public class MainMenuWhaleController : MonoBehaviour
{
		// Use this for initialization
		void Start ()
		{
				
		}
	
		// Update is called once per frame
		void Update ()
		{
				transform.Translate (-Vector3.forward * Time.deltaTime);
		}
}
