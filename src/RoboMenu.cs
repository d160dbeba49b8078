/*
 * Plays a menu demo. The robot walks to Point on its NavMeshAgent with motion 1 until it is within
 * 3 units. It then shifts form once and starts a coroutine. The coroutine sets the dinosaur's
 * attack parameter to 3, then to 1, and shifts again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RoboMenu : MonoBehaviour
{

    public Transform Point;
    /// <summary>
    /// A latch that keeps the shift and the coroutine from starting more than once.
    /// </summary>
    bool isTransformed;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (!isTransformed)
        {
            if (Vector3.Distance(transform.position, Point.position) > 3)
            {
                GetComponent<PlayerController>().Robo.GetComponent<Animator>().SetFloat("motion", 1f);
                GetComponent<NavMeshAgent>().SetDestination(Point.position);
            }
            else
            {
                if (!isTransformed)
                {
                    isTransformed = true;
                    GetComponent<PlayerController>().ShowShift();
                    StartCoroutine(attack());
                    
                }
            }
        }
    }

   

    /// <summary>
    /// Measured from the first shift: attack 3 at 2 s, attack 1 at 4 s, and the second shift at 7
    /// s.
    /// </summary>
    IEnumerator attack()
    {
        yield return new WaitForSeconds(2f);
        GetComponent<PlayerController>().Dino.GetComponent<Animator>().SetInteger("attack", 3);
        yield return new WaitForSeconds(2f);
        GetComponent<PlayerController>().Dino.GetComponent<Animator>().SetInteger("attack", 1);
        yield return new WaitForSeconds(3f);
        GetComponent<PlayerController>().ShowShift();
    }
}
