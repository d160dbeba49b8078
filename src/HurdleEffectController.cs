/*
 * Spawns the "Sparks" resource at this hurdle each time an object tagged Player collides with it.
 */
using UnityEngine;
using UnityEngine.UI;

public class HurdleEffectController : MonoBehaviour {
	void OnCollisionEnter(Collision collision){
		if(collision.gameObject.CompareTag("Player")){
			Instantiate(Resources.Load("Sparks"), transform.position, Quaternion.identity);
		}
	}
}
