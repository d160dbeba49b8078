/*
 * Creates a "Single Joystick" at the first touch's screen position when that touch begins. When
 * the touch ends, it destroys an object tagged "Single Joystick".
 */
using UnityEngine;
using UnityEngine.UI;

public class JoyStickInsantiate : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if (Input.touchCount > 0) {
			if (Input.GetTouch (0).phase == TouchPhase.Began) {
				Instantiate(Resources.Load("Single Joystick"),new Vector3 (Input.GetTouch (0).position.x,Input.GetTouch (0).position.y,0) , Quaternion.identity);	
				
			}
		}
		if (Input.touchCount > 0) {
			if (Input.GetTouch (0).phase == TouchPhase.Ended) {
				// Only the first active object with this tag is found, so one joystick is
				// destroyed per touch end.
				GameObject joystick = GameObject.FindWithTag ("Single Joystick");
				if (joystick != null) {
					Destroy (joystick);
				}
			}
		}
	}
}
