/*
 * Handles the player's CharacterController running into tagged objects. Unity calls
 * OnControllerColliderHit during a Move, and the method switches on the hit object's tag. Prop
 * tags set the robot animator's "attack" value to 3 and pass the collider, a prop key and an
 * effect prefab path to References.ApplyCollisionEffectProps. Enemy hits go to
 * ApplyCollisionEffectEnemy instead.
 */
using UnityEngine;
using System.Collections.Generic;

public class PropsUpdateScore : MonoBehaviour {


	float timer;
	Collider[] allColliders;
	static Dictionary<string, int> dv;



	// Use this for initialization
	void Awake () {

	
	}

	void Start () {
	
		timer = 3f;

	}
	void OnControllerColliderHit(ControllerColliderHit collide){
		switch (collide.gameObject.tag) {
		case "Bench":
			
			SingletonForScripts<References>.Instance.RoboAnimator.SetInteger ("attack", 3);
			SingletonForScripts<References>.Instance.ApplyCollisionEffectProps (collide.collider, "bench", 9, 5,transform,"Effects/Sparks",true);
			break;
		case "Bush":
			
			SingletonForScripts<References>.Instance.RoboAnimator.SetInteger ("attack", 3);
			SingletonForScripts<References>.Instance.ApplyCollisionEffectProps (collide.collider, "bush", 9, 5,transform,"Effects/Sparks",true);
			break;
		case "Lights":
			
			SingletonForScripts<References>.Instance.RoboAnimator.SetInteger ("attack", 3);
			SingletonForScripts<References>.Instance.ApplyCollisionEffectProps (collide.collider, "light", 9, 5,transform,"Effects/Sparks",true);
			break;
		// TrafficLights reuses the "light" key from the Lights case, so both tags are handled
		// identically.
		case "TrafficLights":

			SingletonForScripts<References>.Instance.RoboAnimator.SetInteger ("attack", 3);
			SingletonForScripts<References>.Instance.ApplyCollisionEffectProps (collide.collider, "light", 9, 5,transform,"Effects/Sparks",true);
			break;
		case "TrashCans":
			
			SingletonForScripts<References>.Instance.RoboAnimator.SetInteger ("attack", 3);
			SingletonForScripts<References>.Instance.ApplyCollisionEffectProps (collide.collider, "trashCan", 9, 5,transform,"Effects/Sparks",true);
			break;
		case "MailBox":
			
			SingletonForScripts<References>.Instance.RoboAnimator.SetInteger ("attack", 3);
			SingletonForScripts<References>.Instance.ApplyCollisionEffectProps (collide.collider, "mailBox", 9, 5,transform,"Effects/Sparks",true);
			break;
		case "StreetPhone":
			
			SingletonForScripts<References>.Instance.RoboAnimator.SetInteger ("attack", 3);
			SingletonForScripts<References>.Instance.ApplyCollisionEffectProps (collide.collider, "phoneBooth", 9, 5,transform,"Effects/Sparks",true);
			break;
		// Hydrant differs from the spark cases: it passes 8 instead of 9 and loads the water
		// fountain effect.
		case "Hydrant":
			
			SingletonForScripts<References>.Instance.RoboAnimator.SetInteger ("attack", 3);
			SingletonForScripts<References>.Instance.ApplyCollisionEffectProps (collide.collider, "hydrant", 8, 5,transform,"Effects/WaterFountain",true);
			break;
		// Tree also passes 8 but keeps the sparks effect.
		case "Tree":
			
			SingletonForScripts<References>.Instance.RoboAnimator.SetInteger ("attack", 3);
			SingletonForScripts<References>.Instance.ApplyCollisionEffectProps (collide.collider, "tree", 8, 5,transform,"Effects/Sparks",true);
			break;
		// TrafficCar and Building do nothing, the same as any tag not listed in the switch.
		case "TrafficCar":

			break;
		case "Building":


			break;	
		case "Enemy":

			// Enemy contact counts only while the player controller's y value is above 0.3.
			if(SingletonForScripts<References>.Instance._playerController.y > 0.3f){
				transform.LookAt(collide.gameObject.transform);
				// Zeroing x and z keeps only the yaw from LookAt, so the body stays upright and
				// transform.forward points at the enemy for the hit direction passed below.
				transform.localEulerAngles = new Vector3(0,transform.localEulerAngles.y,0);
				SingletonForScripts<References>.Instance.RoboAnimator.SetInteger ("attack", 3);
				SingletonForScripts<References>.Instance.ApplyCollisionEffectEnemy (collide.collider,transform.forward,true);
			}
			break;
		}

	}


	
}
