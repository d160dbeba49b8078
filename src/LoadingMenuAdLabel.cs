/*
 * Shows the ad-removal notice and its background unless UserPrefs.isIgnoreAds is set, in which
 * case both are hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingMenuAdLabel : MonoBehaviour {

	public Text AdText;
	public GameObject labelBG;
	void Start()
	{
		if(UserPrefs.isIgnoreAds)
		{
			labelBG.SetActive(false);
			AdText.text=string.Empty;
		}
		else
		{
			labelBG.SetActive(true);
			AdText.text="Any Purchase will remove ads";
		}
	}
}
