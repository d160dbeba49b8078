using UnityEngine;

public class destroyAfter : MonoBehaviour
{
    public float secondsToDestroy;


    // Use this for initialization
    void Start()
    {
        // The delay counts from Start. A value of 0 destroys the object at the end of the frame.
        Destroy(gameObject, secondsToDestroy);
    }



}
