using UnityEngine;
using BehaviorDesigner.Runtime;

public class PlayerCollisionController : MonoBehaviour {
	private ParticleSystem leavesEffect;
	Collider[] allColliders;
	void OnTriggerStay(Collider collide)
	{
		// Unity delivers trigger messages to disabled scripts, so this check stops damage while
		// the component is switched off.
		if(!this.enabled)
		{
			return;
		}
		if(collide.gameObject.CompareTag("Building"))
		{

			// Each physics step inside a building costs it health and restarts a 0.1-second shake.
			// Below 8 health it explodes particles every step, and below 0 it also has OnDeath
			// called.
			collide.gameObject.GetComponent<ObjectShake>().descreseHealth();
			collide.gameObject.GetComponent<ObjectShake>().shakeDuration = 0.1f;

			if(collide.gameObject.GetComponent<ObjectShake>().buildingsHealth < 8)
				collide.gameObject.GetComponent<ObjectShake>().ParticleExplosion();
			if(collide.gameObject.GetComponent<ObjectShake>().buildingsHealth < 0)
				collide.gameObject.GetComponent<ObjectShake>().OnDeath();
		}
	}

	void OnTriggerExit(Collider collide)
	{	
		if(collide.gameObject.CompareTag("Building"))
		{
		}
	}

}
