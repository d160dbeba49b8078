/*
 * Runs the end-of-level sequence for both winning and losing; HealthController reaches it through
 * the main camera, so this component sits on that camera. LevelComplete and LevelFail are the
 * entry points. Their second halves act only while the game is in GAMEPLAY, and they move the game
 * manager into CAMERAROTATION and record which outcome happened. Update then watches that state,
 * starts a 1.5 second timer once, and when the timer sets isLevelCompletion it runs the outcome
 * step. That step is the rating prompt or the completion screen for a win, and the death animation
 * and fail screen for a loss.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Pathfinding;
using DarkTonic.MasterAudio;
using UnityStandardAssets._2D;
using UnityStandardAssets.Utility;

public class GameOverManager : MonoBehaviour {

	float rotate;
	bool isRotateCamera = false;
	/// <summary>
	/// Latch that makes sure the 1.5 second timer is scheduled only once per CAMERAROTATION phase,
	/// however many frames Update runs in it.
	/// </summary>
	bool isCompleteRotation = false;
	/// <summary>
	/// Set by the delayed setIsLevelCompletion and cleared by Update on the next frame, so the
	/// outcome step runs once per timer.
	/// </summary>
	bool isLevelCompletion = false;
	LevelState state;
	/// <summary>
	/// Update's branch runs only while this is true; LevelComplete2 sets it and Start clears it.
	/// </summary>
	public bool reviveFailed=false;

	enum LevelState
	{
		LEVELCOMPLETE,
		LEVELFAIL
	}
	public bool crossPromotionLevelCompleteCheck=false;
	int rotationAngle = 250;

	private bool showAdOnce;

	/// <summary>
	/// Resets the shared static outcome flags so a freshly loaded scene starts neither complete nor
	/// failed.
	/// </summary>
	void Start(){
		showAdOnce = false;
		crossPromotionLevelCompleteCheck = false;
		isRotateCamera = false;
		Variables.isLevelComplete = false;
		Variables.isLevelFail = false;
		reviveFailed = false;
	}

	// Update is called once per frame
	void Update () {
		
		// Both conditions must hold, so entering CAMERAROTATION alone does nothing here until
		// reviveFailed is set.
		if ( SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.CAMERAROTATION && reviveFailed==true) {
			// Set on every frame of this branch, for a failed level as well as a completed one.
			Variables.isLevelComplete = true;
			if (isCompleteRotation == false) {
				isCompleteRotation = true;
				if (state == LevelState.LEVELCOMPLETE) {
					Invoke ("setIsLevelCompletion", 1.5f);
				} else if (state == LevelState.LEVELFAIL) {
					Invoke ("setIsLevelCompletion", 1.5f);
				}
			}
			if (isLevelCompletion == true) {
				isLevelCompletion = false;
				if (state == LevelState.LEVELCOMPLETE) {
					// Counts completions toward the rating prompt: at the third one, if the player
					// has not rated, the game goes to RATEUS and the count restarts at 0;
					// ChangeStateOnLevelComplete is then not scheduled.
					Variables.rateCount++;
					if (Variables.rateCount >= 3 && !UserPrefs.isRatesUS) {
						SingeltonBase<GameManager>.Instance.ChangeState (GameManager.GameState.RATEUS);
						Variables.rateCount=0;
					} else {
						Invoke ("ChangeStateOnLevelComplete", 3.5f);
					}


				} else if (state == LevelState.LEVELFAIL) {
					if(SingletonForScripts<References>.Instance.player.GetComponent<Animator>())
					{
						SingletonForScripts<References>.Instance.player.GetComponent<Animator>().SetFloat("motion", 0);
						SingletonForScripts<References>.Instance.player.GetComponent<Animator>().SetTrigger("death");
					}
					// The HUD is removed now, and the fail state change follows 2.5 seconds later.
					Destroy (GameObject.FindWithTag("Hud"));
					Invoke ("ChangeLevelEnd", 2.5f);
				}
			}
		}
	}
	void ChangeLevelEnd(){
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.LEVELFAIL,GameManager.GameState.LEVELFAIL);
	}
	void ChangeStateOnLevelComplete(){
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.LEVELCOMPLETIONSOUND,GameManager.GameState.LEVELCOMPLETE);

	}
    public void LevelComplete()
    {
        // Enemies are disabled before the completion logic, whatever state the game is in.
        SingletonForScripts <References>.Instance._eventHandlerHUD.DisableEnemy();
        LevelComplete2();
    }
	public void LevelComplete2 () {
		// The state change to CAMERAROTATION a few lines below makes this guard fail on any later
		// call, so the coin reward is added only once.
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.GAMEPLAY) {
			reviveFailed = true;
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.NONE, GameManager.GameState.CAMERAROTATION);
			state = LevelState.LEVELCOMPLETE;
         
			SingeltonBase<GameManager>.Instance.AddCoins (Constants.CHALLENGE_REWARD);
			// Sets up the follow camera for the completion shot: turned 120 degrees, 8 units back
			// and 1.5 up, with a 60 degree field of view.
			GetComponent<SmoothFollowNew> ().LevelComp = true;
			GetComponent<SmoothFollowNew> ().RotationY = 120f;
			Camera.main.fieldOfView = 60f;
			GetComponent<SmoothFollowNew> ().height = 1.5f;
			GetComponent<SmoothFollowNew> ().distance = 8f;
			
			// The two player forms are checked on their own; each active form plays its own
			// finishing attack and spawns the effect at the player.
			if (GameObject.FindObjectOfType<PlayerController> ().Robo.activeInHierarchy) {
				StartCoroutine (delay ());
				Instantiate (Resources.Load ("Effects/Effect4"), SingletonForScripts<References>.Instance.player.position, Quaternion.identity);	
			}
			if (GameObject.FindObjectOfType<PlayerController> ().Dino.activeInHierarchy) {
				GameObject.FindObjectOfType<PlayerController> ().Dino.GetComponent<DinoAttackController> ().AttackFire ();
				Instantiate (Resources.Load ("Effects/Effect4"), SingletonForScripts<References>.Instance.player.position, Quaternion.identity);	
			}
			// Player input is turned off only after the finishing attacks have started, because
			// the Robo coroutine keeps running on this component.
			SingletonForScripts <References>.Instance._playerController.enabled = false;

		}
	}

	/// <summary>
	/// Starts the Robo super-attack animation, then fires five times, at 0.5, 1.0, 1.5, 2.0 and 2.5
	/// seconds after the start.
	/// </summary>
	IEnumerator delay(){
		GameObject.FindObjectOfType<PlayerController> ().Robo.GetComponent<Animator> ().SetInteger ("superattack", 1);
		yield return new WaitForSeconds (.5f);
		GameObject.FindObjectOfType<PlayerController> ().Robo.GetComponent<RoboAttackController> ().Fire ();
			yield return new WaitForSeconds (.5f);
	
			GameObject.FindObjectOfType<PlayerController> ().Robo.GetComponent<RoboAttackController> ().Fire ();
		yield return new WaitForSeconds (.5f);
		GameObject.FindObjectOfType<PlayerController> ().Robo.GetComponent<RoboAttackController> ().Fire ();
		yield return new WaitForSeconds (.5f);

		GameObject.FindObjectOfType<PlayerController> ().Robo.GetComponent<RoboAttackController> ().Fire ();
		yield return new WaitForSeconds (.5f);

		GameObject.FindObjectOfType<PlayerController> ().Robo.GetComponent<RoboAttackController> ().Fire ();
	}

	public void LevelFail()
    {
    
        // The HUD is hidden through its CanvasGroup instead of being deactivated, so DisableEnemy
        // can still run on it; LevelFailPopup deactivates it 2 seconds later.
        SingletonForScripts<References>.Instance.isLevelEnded = true;
        SingletonForScripts<References>.Instance._eventHandlerHUD.DisableEnemy();
        SingletonForScripts<References>.Instance._eventHandlerHUD.GetComponent<CanvasGroup>().alpha = 0f;

        SingletonForScripts<References>.Instance._eventHandlerHUD.GetComponent<CanvasGroup>().interactable = false;
        // FindWithTag finds only active objects, so once the joystick has been hidden, later calls
        // skip this.
        if (GameObject.FindWithTag("Joystick"))
        {
            GameObject.FindWithTag("Joystick").SetActive(false);
        }


        LevelFail2();
    }
	public void LevelFail2()
	{
        if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY)
        {
            if(SingletonForScripts<References>.Instance.player.GetComponent<Animator>())
            {
                // Keeps the death animation from restarting if layer 0 is already in the
                // "creature1Die" state.
                if (SingletonForScripts<References>.Instance.player.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("creature1Die") == false)
                {
                    SingletonForScripts<References>.Instance.player.GetComponent<Animator>().SetBool("isIdle", false);
                    SingletonForScripts<References>.Instance.player.GetComponent<Animator>().SetBool("isDie", true);
                }
            }
            // As in LevelComplete2, leaving GAMEPLAY here makes repeated fail calls do nothing.
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE, GameManager.GameState.CAMERAROTATION);
            if (SingletonForScripts<References>.Instance._playerController)
            {
                SingletonForScripts<References>.Instance._playerController.enabled = false;
            }
            state = LevelState.LEVELFAIL;
            StartCoroutine(cameraFail());
       
        
            // After 2 seconds the fail ad is requested and the HUD object is switched off.
            Invoke("LevelFailPopup", 2f);
        }
	}
    void LevelFailPopup()
    {
        SingeltonBase<AdsManager>.Instance.ShowLevelEndOrCategoryAdOnFail();
        SingletonForScripts<References>.Instance._eventHandlerHUD.gameObject.SetActive(false);
    }
	void Death(){
		if(SingletonForScripts<References>.Instance.player.GetComponent<Animator>()){
			SingletonForScripts<References>.Instance.player.GetComponent<Animator>().SetBool("isIdle", false);
			SingletonForScripts<References>.Instance.player.GetComponent<Animator>().SetBool("isDie",false);
		}
	}

	IEnumerator cameraFail(){

		yield return new WaitForSeconds (1.5f);
			yield return new WaitForSeconds (1f);
		
	}

	/// <summary>
	/// Besides letting Update run the outcome step, this sets the time scale back to normal.
	/// </summary>
	void setIsLevelCompletion(){
        isLevelCompletion = true;
		Time.timeScale = 1;
	}
}
