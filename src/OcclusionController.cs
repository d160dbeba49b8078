/*
 * Sets per-layer culling distances on the main camera; layers left at zero use the camera's far
 * clip plane.
 */
using UnityEngine;

public class OcclusionController : MonoBehaviour {

    // Use this for initialization
    void Start () {
        float[] distances = new float[32];
		distances[8] = 50f;
        distances[10] = 60f;
        distances[16] = 70f;
        distances[17] = 90f;

        Camera.main.layerCullDistances = distances;
    }
}
