/*
 * Handles a star button in a rate-us dialog. The digit at the end of the button's name sets how
 * many stars fill. Half a second later, RateUs logs the event and opens one of two store links. It
 * then marks the game as rated and closes the dialog with a level-complete state change.
 */
using UnityEngine;

public class RateUsContoller : MonoBehaviour
{
    GameObject filledStarsPanel = null;
    GameObject emptyStarsPanel = null;
    // Use this for initialization
    void Start()
    {
        filledStarsPanel = GameObject.Find("FilledStars");
        emptyStarsPanel = GameObject.Find("EmptyStars");
    }

    public void BtnOnClick()
    {

        // For a name ending in '3', Image1 to Image3 are shown in FilledStars and hidden in
        // EmptyStars. A name not ending in a digit gives -1, so nothing changes.
        int stars = (int)(char.GetNumericValue(name[name.Length - 1]));
        for (int i = 1; i <= stars; i++)
        {

            string panel = "Image" + i.ToString();

            filledStarsPanel.transform.FindChild(panel).gameObject.SetActive(true);
        }
        for (int i = 1; i <= stars; i++)
        {

            string panel = "Image" + i.ToString();
            emptyStarsPanel.transform.FindChild(panel).gameObject.SetActive(false);
        }
        Invoke("RateUs", 0.5f);
    }
    void RateUs()
    {
        GAManager.Instance.LogDesignEvent("RateUS:Rate");

        if (UserPrefs.isAmazonBuild)
        {
            Application.OpenURL("amzn://apps/android?p=com.bralaria.quarinex.robotcitybattle");
        }
        else
        {
            Application.OpenURL("market://details?id=com.bralaria.quarinex.robotcitybattle");
        }

        UserPrefs.isRatesUS = true;


        Destroy(GameObject.FindWithTag("RateUs"));
        GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELCOMPLETE);
    }
    void sendRateUsCall()
    {
        Debug.Log("sendRateUsCall");
        Application.OpenURL("market://details?id=com.bralaria.quarinex.robotcitybattle");
    }
}
