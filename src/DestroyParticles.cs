/*
 * Destroys this object once its particle system is no longer alive.
 */
using UnityEngine;

public class DestroyParticles : MonoBehaviour
{

    void LateUpdate()
    {
        if (GetComponent<ParticleSystem>().IsAlive() == false)
            Destroy(gameObject);
    }
}
