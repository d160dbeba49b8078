/*
 * Mutes this object's AudioSource at Start when UserPrefs.isSound is off.
 */
using UnityEngine;

public class SoundPlay : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if (!UserPrefs.isSound)
        {
            GetComponent<AudioSource>().mute = true;
        }
	}
	
}
