/*
 * Spins the wheel 100 degrees about its local X axis each frame, so its speed follows the frame
 * rate. In scene index 2 it takes the parent CarMove and stops spinning once that car's StopCar is
 * set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class WheelRotate : MonoBehaviour {

    private Rigidbody rig;
    private CarMove move;
	// Use this for initialization
	void Start () {
        rig = GetComponentInParent<Rigidbody>();
        
        if(UnityEngine.Application.loadedLevel == 2)
        {
            move = GetComponentInParent<CarMove>();
        }
        
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (move)
        {
            if (!move.StopCar)
            {
                transform.Rotate(100, 0, 0);
            }
        }
        else
        {
            transform.Rotate(100, 0, 0);
        }
       
    }
}
