using UnityEngine;

public class ThunderRotation : MonoBehaviour {

	GameObject player;
	Vector3 thunder_position;
	Quaternion thunder_rotation;
	bool change;
	Transform lightning_transform;
	bool isThunderActive = false;
	bool isInvoking = false;

	// Use this for initialization
	void Start () {
	
		player = GameObject.FindWithTag ("Player");
		InvokeRepeating ("changeRotation", 3f, 3f);
		thunder_position = transform.position; // Initially the thunder won't be in the same position as the thunder thats why create a variable with its default transform details.
		thunder_rotation = transform.rotation;
		lightning_transform = GameObject.FindWithTag ("LightningPos").transform;

	}

	/// <summary>
	/// The pose is pinned every frame; a change copies the LightningPos pose now and applies it
	/// next frame.
	/// </summary>
	void Update(){
		if (!change) {
			transform.position = thunder_position;
			transform.rotation = thunder_rotation;
		} else {
			thunder_position = lightning_transform.position;
			thunder_rotation = lightning_transform.rotation;
			change = false;
		}
	}

	void changeRotation(){
		//Invoke it every 3 second so that the thunder will teleport every 3 sec.
		change = true;
	}

	public void setIsThunderActive(bool dec){
		isThunderActive = dec;
		if (isThunderActive) {
			// Sound starts at once and repeats every 4 seconds; repeated true calls stack extra
			// repeats.
			InvokeRepeating ("playThunderSound", 0f, 4f);	
			isInvoking = true;
		}

		else{
			// Only the sound stops; changeRotation keeps teleporting the thunder.
			CancelInvoke ("playThunderSound");
			isInvoking = false;
		}
	}
	void playThunderSound(){
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.THUNDERSOUND);
	}

}
