using UnityEngine;
using System.Collections;

/// <summary>
/// Menu fade overlay (a CanvasGroup). FadeInOutEffect darkens the screen over Variables.fadding_time,
/// when the callers switch the menu under it, then clears it over the same time.
/// </summary>
public class FaddingMenu : SingletonForScripts<FaddingMenu>
{
	CanvasGroup canvasGroup;

	public void FadeInOutEffect ()
	{
		if (!canvasGroup) {
			canvasGroup = GetComponent<CanvasGroup> ();
		}
		StopAllCoroutines ();
		StartCoroutine (FadeOutIn ());
	}

	IEnumerator FadeOutIn ()
	{
		canvasGroup.blocksRaycasts = true;
		yield return Fade (canvasGroup.alpha, 1f);
		yield return Fade (1f, 0f);
		canvasGroup.blocksRaycasts = false;
	}

	IEnumerator Fade (float from, float to)
	{
		float time = 0f;
		while (time < Variables.fadding_time) {
			canvasGroup.alpha = Mathf.Lerp (from, to, time / Variables.fadding_time);
			yield return null;
			time += Time.deltaTime;
		}
		canvasGroup.alpha = to;
	}
}
