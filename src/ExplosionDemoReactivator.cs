/*
 * Restarts the hierarchy repeatedly: Reactivate runs at once and then every TimeDelayToReactivate
 * seconds, switching each object off and straight back on.
 */
using UnityEngine;

public class ExplosionDemoReactivator : MonoBehaviour
{
    public float TimeDelayToReactivate = 3.0f;

    private void Start()
    {
        InvokeRepeating("Reactivate", 0, TimeDelayToReactivate);
    }

    private void Reactivate()
    {
        Transform[] childs = GetComponentsInChildren<Transform>();

        foreach (Transform child in childs)
        {
            child.gameObject.SetActive(false);
            child.gameObject.SetActive(true);
        }
    }
}
