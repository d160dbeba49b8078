/*
 * Handles pause and resume for the gameplay HUD. Freeze and UnFreeze set Time.timeScale to 0 and
 * 1. pauseGame hides the HUD and tutorial canvases through their CanvasGroup alpha and zeroes the
 * robot animator's motion value. resumeGame restores those alphas and fades the separate HUD
 * elements back in. The fades ignore the time scale, so they still run while time is frozen.
 */
using UnityEngine;

public class PauseResume : MonoBehaviour {

	[SerializeField]
	private GameObject btn_pause;

	[SerializeField]
	private GameObject btn_attack;

	[SerializeField]
	private GameObject btn_special_attack;

	[SerializeField]
	private GameObject btn_secondary_attack;

	[SerializeField]
	private GameObject btn_Jump;


	[SerializeField]
	private GameObject btn_Grab;

	[SerializeField]
	private GameObject lbl_PreyCount;

	[SerializeField]
	private GameObject txt_PreyCount;

	[SerializeField]
	private GameObject bar_PlayerHealth;

	[SerializeField]
	private GameObject bar_PlayerHealthFill;

	[SerializeField]
	private GameObject joyStick;

	public GameObject thunder_button;

	public GameObject health_Star_Image;
	public GameObject XP_Image;

	private float fadingTime;
	private float unFadingTime;

	 void Awake () {
		fadingTime = 0f;
		// The 0.5-second unFadingTime is the fade-in length used by every ShowHudOnResume call.
		unFadingTime = 0.5f;
	}

	public void Freeze(){
		Time.timeScale = 0;
	}

	public void UnFreeze(){
		Time.timeScale = 1;
	}

	public void pauseGame() {
		HornAlert.gamePaused = true;
		SingletonForScripts<References>.Instance._eventHandlerHUD.GetComponent<CanvasGroup>().alpha = 0f;
		// A TutorialManager must exist in the scene; its canvas is hidden and shown together with
		// the HUD.
		FindObjectOfType<TutorialManager>().GetComponent<CanvasGroup>().alpha = 0f;
		SingletonForScripts<References>.Instance.RoboAnimator.SetFloat("motion", 0f);
	}

	public void resumeGame() {
		HornAlert.gamePaused = false;
		SingletonForScripts<References>.Instance._eventHandlerHUD.GetComponent<CanvasGroup>().alpha = 1f;
		FindObjectOfType<TutorialManager>().GetComponent<CanvasGroup>().alpha = 1f;
		// The combat buttons, thunder button and joystick come back only when the Player-tagged
		// object carries PropsUpdateScore. The pause button, prey count, health bar, XP and star
		// images come back in every case.
		if(GameObject.FindWithTag("Player").GetComponent<PropsUpdateScore>())
		{
			if(thunder_button) {
				thunder_button.SetActive(true); 
			}
			if(btn_attack) {
				ShowHudOnResume(btn_attack, unFadingTime);
			}
			if(btn_secondary_attack) {
				ShowHudOnResume(btn_secondary_attack, unFadingTime); 
			}
			if(btn_Jump) {
				ShowHudOnResume(btn_Jump, unFadingTime); 
			}
			if(btn_Grab) {
				ShowHudOnResume(btn_Grab, unFadingTime); 
			}
			if(joyStick) {
				ShowGameObject(joyStick);
            }
		}
		if(XP_Image) {
			XP_Image.SetActive(true);
        }
		if(health_Star_Image) {
			health_Star_Image.SetActive(true);
		}
		if(btn_pause)
			ShowHudOnResume(btn_pause, unFadingTime);
		if(lbl_PreyCount)
			ShowHudOnResume(lbl_PreyCount, unFadingTime);
		if(txt_PreyCount)
			ShowHudOnResume(txt_PreyCount, unFadingTime);
		if(bar_PlayerHealth)
			ShowHudOnResume(bar_PlayerHealth, unFadingTime);
		if(bar_PlayerHealthFill)
			ShowHudOnResume(bar_PlayerHealthFill, unFadingTime);
	}

	private void ShowGameObject(GameObject go) {
		go.SetActive(true);
    }

	private void HideGameObject(GameObject go) {
		go.SetActive(false);
    }


	private void HideHudOnPause(GameObject hudButton, float time) {
		if(hudButton.GetComponent<UnityEngine.UI.Image>())
			hudButton.GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(0f, time, true);
		if(hudButton.GetComponent<UnityEngine.UI.Text>())
			hudButton.GetComponent<UnityEngine.UI.Text>().CrossFadeAlpha(0f, time, true);
		if(hudButton.GetComponent<UnityEngine.UI.Button>())
			hudButton.GetComponent<UnityEngine.UI.Button>().interactable = false;
	}

	/// <summary>
	/// Restores each UI part the element has: Image and Text alpha fade to 1 over the given
	/// unscaled seconds, and a Button becomes clickable again. HideHudOnPause is the mirror image,
	/// fading to 0 and blocking clicks.
	/// </summary>
	private void ShowHudOnResume(GameObject hudButton, float time) {
		if(hudButton.GetComponent<UnityEngine.UI.Image>())
			hudButton.GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(1f, time, true);
		if(hudButton.GetComponent<UnityEngine.UI.Text>())
			hudButton.GetComponent<UnityEngine.UI.Text>().CrossFadeAlpha(1f, time, true);
		if(hudButton.GetComponent<UnityEngine.UI.Button>())
			hudButton.GetComponent<UnityEngine.UI.Button>().interactable = true;
	}
}
