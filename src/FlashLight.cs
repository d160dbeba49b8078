/*
 * Fades the attached Light every frame, lowering its intensity by LightMult units per second.
 */
using UnityEngine;

[RequireComponent(typeof(Light))]
public class FlashLight : MonoBehaviour
{
    public float LightMult = 2.0f;

    private void Update()
    {
        if(!this.GetComponent<Light>())
        {
            return;
        }

        this.GetComponent<Light>().intensity -= LightMult * Time.deltaTime;
    }
}
