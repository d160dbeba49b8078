/*
 * Trigger volume for an NPCRobotMovement on a parent. When the Player enters, it turns on the
 * robot's area and firing flags, the Run01 animation and both muzzle effects. When the Player
 * leaves, it turns them all off again. On exit the agent's destination becomes this trigger's own
 * position, which ends the chase. This happens only if the agent is active.
 */
using UnityEngine;

public class RobotEye : MonoBehaviour {

	private NPCRobotMovement _npcRobotMovement;

	void Awake() {
		_npcRobotMovement = gameObject.GetComponentInParent<NPCRobotMovement>();
	}

	void OnTriggerEnter(Collider col) {

		if(col.CompareTag("Player")) {
			OnTriggerEnterFunctionality();
		}
	}

	void OnTriggerEnterFunctionality() {
		_npcRobotMovement.Player_WithInArea = true;
		_npcRobotMovement.PlayerShoot = true;
		_npcRobotMovement.animation.CrossFade("Run01");
		_npcRobotMovement.ShootEffect.SetActive(true);
		_npcRobotMovement.ShootEffect2.SetActive(true);	
	}

	void OnTriggerExit(Collider col) {

		if(col.CompareTag("Player")) {
			OnTriggerExitFunctionality();
		}
	}

	void OnTriggerExitFunctionality() {
		_npcRobotMovement.Player_WithInArea = false;
		if(_npcRobotMovement.agent.isActiveAndEnabled)
			_npcRobotMovement.agent.SetDestination(this.transform.position);
		_npcRobotMovement.PlayerShoot = false;
		_npcRobotMovement.animation.CrossFade("Idle01");
		_npcRobotMovement.ShootEffect.SetActive(false);	
		_npcRobotMovement.ShootEffect2.SetActive(false);	
	}
}
