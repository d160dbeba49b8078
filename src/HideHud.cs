/*
 * hidehud deactivates one active object tagged Hud.
 */
using UnityEngine;

public class HideHud : MonoBehaviour {

	void Start () {

    }

    void hidehud()
    {
        GameObject.FindWithTag("Hud").SetActive(false);
    }
}
