/*
 * Shows scene-loading progress: Awake zeroes the bar and label, then each frame copies
 * MenuManager's async progress into the fill amount and a truncated whole percent.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingScreen : MonoBehaviour {

    public Image loadingProgressBar;
    public Text loadingTextLabel;
	
	void Awake () {
        loadingTextLabel.text = "0%";
        loadingProgressBar.fillAmount = 0f;
	}
	
	
	void Update () {
        loadingProgressBar.fillAmount = SingeltonBase<MenuManager>.Instance.async.progress;
        loadingTextLabel.text = ((int)(SingeltonBase<MenuManager>.Instance.async.progress*100f)).ToString() + "%";
	}
}
