using UnityEngine;

/// <summary>
/// Health of a robot enemy. Each hit shows it on the HUD's enemy bar; when it runs out the robot
/// scores by its tag and dies, as NPCSuperVillian does.
/// </summary>
public class EnemyHealthController : MonoBehaviour
{
	public float health = 100;
	float totalHealth;

	void Start ()
	{
		totalHealth = health;
	}

	public void ReduceHealthEnemy (float decrementFactor)
	{
		// Once dead, later hits change nothing.
		if (health < 0)
			return;
		health -= decrementFactor;
		EventHandlerHUD hud = References.Instance._eventHandlerHUD;
		if (health < 0) {
			if (hud) {
				hud.enemy_health_bar.SetActive (false);
			}
			References.Instance._pointsmanager.updateScoreTagBased (transform.tag);
			Die ();
			return;
		}
		if (hud) {
			hud.enemy_health_bar.SetActive (true);
			hud.UpdateHealthEnemy (health, totalHealth);
			CancelInvoke ("HideHealthBar");
			Invoke ("HideHealthBar", 2f);
		}
	}

	void HideHealthBar ()
	{
		if (References.Instance._eventHandlerHUD) {
			References.Instance._eventHandlerHUD.enemy_health_bar.SetActive (false);
		}
	}

	void Die ()
	{
		gameObject.tag = "Untagged";
		if (GetComponent<RagdollObjectRefrence> ()) {
			GetComponent<RagdollObjectRefrence> ().ActivateRagdoll ();
			return;
		}
		if (GetComponent<NPCRobotMovement> ()) {
			GetComponent<NPCRobotMovement> ().enabled = false;
		}
		if (GetComponent<NavMeshAgent> ()) {
			GetComponent<NavMeshAgent> ().enabled = false;
		}
		Destroy (Instantiate (Resources.Load ("Effects/Explosion"), transform.position, Quaternion.identity), 3f);
		Destroy (gameObject, 0.5f);
	}
}
