/*
 * Shows the progress of the MenuManager singleton's async operation as an image fill and a
 * truncated percentage, so 0.457 shows 45%.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingController:MonoBehaviour
{
	public Image foregroundImage;

	public Text loadingText;

	void Start ()
	{
		foregroundImage.fillAmount = 0;
		loadingText.text = "0%";
	}

	void Update ()
	{
		foregroundImage.fillAmount = SingeltonBase<MenuManager>.Instance.async.progress;
		loadingText.text = (int)(SingeltonBase<MenuManager>.Instance.async.progress * 100) + "%";
	}
}
