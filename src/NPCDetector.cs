/*
 * Detects prey inside the trigger under a biting parent and runs one grab. The grab stops the run
 * sound, switches the game sound state, sets the parent's Bite bool, disables the prey's
 * colliders, marks it dead and makes its body kinematic. isCollided blocks further grabs until
 * setIsCollided clears it 3.2 seconds later, so only one grab happens per window while
 * OnTriggerStay keeps firing. After 0.32 seconds the wait coroutine calls MakeJawsChild. That call
 * zeroes the prey's local position, refreshes the HUD health bar and untags the prey so it cannot
 * be caught again.
 */
using UnityEngine;
using System.Collections;

public class NPCDetector : MonoBehaviour {

	[HideInInspector]
	public bool isCollided;

	// Use this for initialization
	void Start () {
		
	}

	void OnTriggerEnter(Collider collide){
	}

	
	void OnTriggerStay(Collider collide){
		if(collide.tag == "Enemy" && !isCollided){
			SingeltonBase<SoundManager>.Instance.stopRunSound();
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.GRABEATSOUND);
			isCollided=true;
			Invoke("setIsCollided", 3.2f);
			transform.parent.GetComponent<Animator>().SetBool("Bite",true);
			Collider[] collidersContainer = collide.GetComponents<Collider>();
			for(int i=0;i<collidersContainer.Length;i++) {
				collidersContainer[i].enabled = false;
			}

			if(collide.GetComponent<Animator>()) {
				collide.GetComponent<Animator>().SetBool("Death",true);
			}

			
			// Enemy objects whose names contain Jet or Boat get no blood effect; Animal-tagged
			// prey always get one.
			if(!collide.gameObject.name.Contains("Jet") && !collide.gameObject.name.Contains("Boat")){
				GameObject bloodSplat = (GameObject)Instantiate(Resources.Load("Effects/BloodSplat"), collide.transform.position, Quaternion.identity);
				bloodSplat.transform.parent = collide.gameObject.transform;
				bloodSplat.transform.localPosition = Vector3.zero;
			}
			
			collide.gameObject.GetComponent<Rigidbody>().isKinematic = true;
			StartCoroutine(wait(collide));
		}
		if(collide.tag == "Animal" && !isCollided){
			SingeltonBase<SoundManager>.Instance.stopRunSound();
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.GRABEATSOUND);
			isCollided = true;
			Invoke("setIsCollided", 3.2f);
			
			
			
			Collider[] collidersContainer = collide.GetComponents<Collider>();
			for(int i=0;i<collidersContainer.Length;i++) {
				collidersContainer[i].enabled = false;
			}
			
			if(collide.GetComponent<Animator>()) {
				collide.GetComponent<Animator>().SetBool("Death",true);
			}
			
			
			GameObject bloodSplat = (GameObject)Instantiate(Resources.Load("Effects/BloodSplat"), collide.transform.position, Quaternion.identity);
			bloodSplat.transform.parent = collide.gameObject.transform;
			bloodSplat.transform.localPosition = Vector3.zero;
			
			transform.parent.GetComponent<Animator>().SetBool("Bite",true);
			collide.gameObject.GetComponent<Rigidbody>().isKinematic = true;
			StartCoroutine(wait(collide));
		}
	}

	IEnumerator wait(Collider collide){
		yield return new WaitForSeconds(0.32f);
		MakeJawsChild(collide);
	}
	
	void MakeJawsChild(Collider collide){

		collide.transform.localPosition = new Vector3(0, 0, 0);
		SingletonForScripts<References>.Instance._eventHandlerHUD.updateHealthBar();
		
		// A grab counts toward the mission only in alien-killing levels and only for Enemy prey.
		// In that case the counter drops by one, the HUD count is refreshed, and the prey is
		// turned 90 degrees on its local x axis.
		if(Constants.currentLevelType.Equals(Constants.LevelType.ALIEN_KILLING) && collide.tag.Equals("Enemy")) {
			Variables.currentMissionCount--;
			SingletonForScripts<References>.Instance._eventHandlerHUD.setPreyCount();
			collide.transform.localRotation = Quaternion.Euler(90f, 0f, collide.transform.localEulerAngles.z);
		}
		collide.gameObject.tag = "Untagged";
	}
	
	void setIsCollided(){
		isCollided=false;
	}
}
