/*
 * Gives a building a shake, a health value and a one-time destruction. While shakeDuration is
 * positive, Update jitters the transform around originalPos and counts down at decreaseFactor per
 * second. Otherwise it keeps recording the current position as the rest point. OnDeath is guarded
 * by isDestroyed and runs once. It sets the crash sound state, spawns rubble, scores the building
 * and disables its colliders. Finally it puts the building under a new Rigidbody parent, which is
 * destroyed after ten seconds along with the building.
 */
using UnityEngine;

public class ObjectShake : MonoBehaviour {

	public Transform camTransform;
	
	public float shakeAmount = 0.7f;
	public float decreaseFactor = 1.0f;
	
	Vector3 originalPos;

	private float destroyTime = 4;

	public float shakeDuration = 0f;

	public float buildingsHealth;

	private Collider[] allColliders;
	
	bool isParticleInstantiated;
	bool isDestroyed;
    GameObject temp;
    void Awake(){
		buildingsHealth = 10f;
		
		if(camTransform == null){
			camTransform = GetComponent(typeof(Transform)) as Transform;	
		}
	}

	void OnEnable(){
		originalPos = camTransform.localPosition;
	}
	

	// Update is called once per frame
	void Update () {
		
		if (shakeDuration > 0)
		{
			// Example: a shakeAmount of 0.7 offsets the position by up to 0.7 units in a random
			// direction each frame. The exact rest position is restored when the countdown reaches
			// zero.
			camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
			shakeDuration -= Time.deltaTime * decreaseFactor;
			if (shakeDuration <= 0)
				camTransform.localPosition = originalPos;
		}
		else
		{
			shakeDuration = 0f;
			originalPos = camTransform.localPosition;
		}
	}

	public void descreseHealth() {
		// Each call removes 0.1 from the starting 10, so roughly a hundred calls bring it to zero.
		// Nothing here checks it against zero.
		buildingsHealth -= 0.1F;
	}

	public void ParticleExplosion() {
		if(!isParticleInstantiated) {
			isParticleInstantiated = true;
        }
	}

	public void OnDeath() {

		if(!isDestroyed) {
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUILDINGCRASH);
			GameObject particleExplosion = Instantiate(Resources.Load("Effects/FX_Explosion_Rubble"), transform.position, Quaternion.identity)as GameObject;

			particleExplosion.transform.parent = transform;
			particleExplosion.transform.localPosition = Vector3.zero;

			isDestroyed = true;

			allColliders = gameObject.GetComponents<Collider>();

			if(GameObject.FindWithTag("Manager")) {
				GameObject.FindWithTag("Manager").GetComponent<PointsManager>().updateScore("Building");
			}

			for(int i=0; i < allColliders.Length; i++) {
					allColliders[i].enabled = false;
			}
			AssignParentToThisGameObject();
		}
	}

	private void IgnoreCollisionWithGround()
	{
	
		Debug.Log("IgnoringCollision1");
		allColliders = gameObject.GetComponents<Collider>();
		foreach(var col in SingletonForScripts<References>.Instance.all_ground_colliders)
		{
			Debug.Log("IgnoringCollision2");
			for(int i=0; i < allColliders.Length; i++) 
			{
				Debug.Log("IgnoringCollision3");
				Physics.IgnoreCollision(col, allColliders[i]);
			}
		}
	}

	void AssignParentToThisGameObject() {
		temp = new GameObject();
		temp.transform.position = Vector3.zero;
		transform.parent = temp.transform;
		if(!temp.GetComponent<Rigidbody>()) {
			temp.AddComponent<Rigidbody>();
		}
		Destroy(temp, 10f);
    }

	void OnApplicationQuit() {
		Destroy(temp);
 	}
	
}
