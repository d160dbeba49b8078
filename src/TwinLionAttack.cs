using UnityEngine;

/// <summary>
/// The lion clone of the twin attack (Effects/LionClone): runs at its target, strikes it once in
/// reach and leaves. The camera follows its EmptyBody child meanwhile and goes back to the player's
/// once the clone is gone.
/// </summary>
public class TwinLionAttack : MonoBehaviour
{
	[HideInInspector]
	public Transform target;
	public float speed = 12f;
	public float attackDistance = 2f;
	public float lifeAfterAttack = 1f;
	public float maxLifetime = 5f;
	bool attacked;

	void Start ()
	{
		// Leaves even when the target can't be reached.
		Destroy (gameObject, maxLifetime);
	}

	void Update ()
	{
		if (attacked)
			return;
		if (!target) {
			attacked = true;
			Destroy (gameObject, lifeAfterAttack);
			return;
		}
		Vector3 aim = new Vector3 (target.position.x, transform.position.y, target.position.z);
		transform.LookAt (aim);
		float distance = Vector3.Distance (transform.position, aim);
		if (distance > attackDistance) {
			transform.position = Vector3.MoveTowards (transform.position, aim, Mathf.Min (speed * Time.deltaTime, distance - attackDistance));
		} else {
			Strike ();
		}
	}

	void Strike ()
	{
		attacked = true;
		References references = SingletonForScripts<References>.Instance;
		Collider targetCollider = target.GetComponent<Collider> ();
		if (references.hit_effects.Length > 0) {
			Destroy (Instantiate (references.hit_effects [Random.Range (0, references.hit_effects.Length)], target.position, Quaternion.identity), 0.3f);
		}
		if (target.CompareTag ("Enemy")) {
			references.ApplyCollisionEffectEnemy (targetCollider, transform.forward, true);
		} else if (target.CompareTag ("TrafficCar")) {
			references.ApplyCollisionEffectVehicle (targetCollider, transform.forward, false);
			references._pointsmanager.updateScoreTagBased ("TrafficCar");
			target.tag = "Untagged";
		} else if (target.CompareTag ("SuperVillian")) {
			NPCSuperVillian villian = target.GetComponent<NPCSuperVillian> ();
			target.GetComponent<Animator> ().SetBool ("GotHit", true);
			villian.ReduceHeath (150);
			// TwinAttackStart stopped it; a survivor fights on.
			if (villian.health >= 0) {
				villian.enabled = true;
			}
		}
		Destroy (gameObject, lifeAfterAttack);
	}
}
