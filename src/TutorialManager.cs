using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Gameplay tutorial overlay. Its CanvasGroup is shown and hidden by the mission type writer and
/// the pause menu. One popup per TutorialState; only the current state's popup is active.
/// </summary>
[RequireComponent(typeof(CanvasGroup))]
public class TutorialManager : MonoBehaviour
{
	public enum TutorialState
	{
		NONE,
		JOYSTICK_TUTORIAL,
		SIMPLE_ATTACK_TUTORIAL,
		STOMP_ATTACK_TUTORIAL,
		GRAB_ATTACK_TUTORIAL,
		TRANSFORM_TUTORIAL
	}

	/// <summary>
	/// Indexed by (int)TutorialState; entry 0 (NONE) may stay empty.
	/// </summary>
	public GameObject[] popups;
	public GameObject popupNotInRange;
	public GameObject StompAttackButton;
	/// <summary>
	/// HUD buttons locked while the level 2 tutorial waits for the grab, which unlocks them again.
	/// </summary>
	public GameObject[] lockedButtons;
	public float notInRangeTime = 2f;

	[ReadOnly]
	public TutorialState currentTutorialState = TutorialState.NONE;

	void Start ()
	{
		popupNotInRange.SetActive (false);
		// Levels 0-3 open their first tutorial until the tutorial is finished (saved in UserPrefs).
		if (!UserPrefs.isTutorialFinished && UserPrefs.currentLevel >= 0 && UserPrefs.currentLevel <= 3) {
			TutorialState[] firstTutorials = {
				TutorialState.JOYSTICK_TUTORIAL,
				TutorialState.STOMP_ATTACK_TUTORIAL,
				TutorialState.GRAB_ATTACK_TUTORIAL,
				TutorialState.TRANSFORM_TUTORIAL
			};
			if (UserPrefs.currentLevel == 2) {
				EnableAllButtons (false);
			}
			ManageTutorials (firstTutorials [UserPrefs.currentLevel]);
		} else {
			ManageTutorials (TutorialState.NONE);
		}
	}

	/// <summary>
	/// Shows the popup of the given state and hides the others. NONE hides them all.
	/// </summary>
	public void ManageTutorials (TutorialState state)
	{
		currentTutorialState = state;
		// The traffic car waits for the first joystick push, which Player.NavigatePlayer turns into its start.
		if (state == TutorialState.JOYSTICK_TUTORIAL) {
			GameObject.FindWithTag ("TrafficCar").GetComponent<TrafficAI> ().enabled = false;
			GameObject.FindWithTag ("TrafficCar").GetComponent<TrafficAI> ().active = false;
		}
		for (int i = 0; i < popups.Length; i++) {
			if (popups [i]) {
				popups [i].SetActive (i == (int)state);
			}
		}
	}

	/// <summary>
	/// Shows the "not in range" popup for notInRangeTime seconds.
	/// </summary>
	public void EnablePopupNotInRange ()
	{
		popupNotInRange.SetActive (true);
		CancelInvoke ("DisablePopupNotInRange");
		Invoke ("DisablePopupNotInRange", notInRangeTime);
	}

	void DisablePopupNotInRange ()
	{
		popupNotInRange.SetActive (false);
	}

	public void EnableAllButtons (bool value)
	{
		foreach (GameObject button in lockedButtons) {
			button.GetComponent<Button> ().interactable = value;
		}
	}
}
