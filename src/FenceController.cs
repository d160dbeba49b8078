/*
 * Plays a sound when sound is on and spawns sparks on every collision with the player.
 */
using UnityEngine;

public class FenceController : MonoBehaviour {
	bool isDropped;
	void Awake()
	{
		isDropped = false;
	}

	void OnCollisionEnter (Collision obj) 
	{
		if (obj.gameObject.CompareTag("Player")) 
		{
			isDropped = true;
			if (UserPrefs.isSound)
			{
				SingeltonBase<SoundManager>.Instance.playOtherSound(3);
			}
            Instantiate(Resources.Load("Sparks"), transform.position, Quaternion.identity);
        }
	}
}
