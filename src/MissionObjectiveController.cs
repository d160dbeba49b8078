/*
 * Shows the points left from Variables.points and unmutes music if sound is on. After five seconds
 * it fades the CanvasGroup toward transparent over about six seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MissionObjectiveController : MonoBehaviour
{
		public Text mission_objective_text;
		private bool startFade;
	private CanvasGroup canvasGroup;
	
		void Start ()
		{
				if (UserPrefs.isSound)
						SingeltonBase<SoundManager>.Instance.UnMuteMusic ();
				if (Variables.currentMissionCount == 1)
						mission_objective_text.text = Variables.points + " left";
				else
						mission_objective_text.text = Variables.points + " left";
				canvasGroup = GetComponent<CanvasGroup> ();
				Invoke ("setStartFade", 5.0f);
		}

		void Update ()
		{
				// Clearing the flag first means one fade coroutine starts per setStartFade call.
				if (startFade) {
						startFade = false;
						StartCoroutine (FadeTo (0.0f, 6f));
				}
		}

		void setStartFade ()
		{
				startFade = true;
		}


		/// <summary>
		/// Each frame lerps from the current alpha, not the starting one, so alpha drops fast
		/// early; t rises by deltaTime/aTime, ending the loop after about aTime seconds.
		/// </summary>
		IEnumerator FadeTo (float aValue, float aTime)
		{
				float t = 0.0f;
				while (t < 1.0f) {
						float alpha = canvasGroup.alpha;
						alpha = Mathf.Lerp (alpha, aValue, t);
						canvasGroup.alpha = alpha;
						yield return null;
						t += Time.deltaTime / aTime;
				}
		}
}
