/*
 * Handles the buttons of the rate-us dialog. Each button object carries its own copy of this
 * script, and the branch taken depends on that object's name. Start pauses the game through the
 * Manager's PauseResume, and only the btn_Never copy re-enables the sub-menu background. Never,
 * Later and Cancel close the dialog at once. Review and the star buttons save the rated flag, and
 * half a second later RateUs opens the store page, restores audio, moves to level complete and
 * destroys the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelRateUsListener : MonoBehaviour
{
    GameObject starsPanel = null;

    // Use this for initialization
    void Start()
    {
        starsPanel = GameObject.FindWithTag("StarsPanel");

        // Only the btn_Never copy makes this call, so the other button copies running Start do not
        // repeat it.
        if (gameObject.name.Equals("btn_Never"))
        {
            SubMenuManager.Instance.EnableBackground();
        }

        GameObject temp = GameObject.FindWithTag("Manager");
        // Opening the dialog pauses the game. Every button unmutes sound and music from the saved
        // flags and moves to level complete.
        temp.GetComponent<PauseResume>().pauseGame();
    }
    public void BtnOnClick()
    {
        GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
        if (name.Equals("btn_Never"))
        {
            GAManager.Instance.LogDesignEvent("RateUS:Never");
            Destroy(GameObject.FindWithTag("RateUs"));
            // Never and Review set isRatesUS and save it, while Later leaves that flag untouched.
            UserPrefs.isRatesUS = true;
            UserPrefs.Save();
            if (UserPrefs.isSound)
                SoundManager.Instance.UnMuteSound();
            if (UserPrefs.isMusic)
                SoundManager.Instance.UnMuteMusic();
            GameManager.Instance.ChangeState(GameManager.SoundState.LEVELCOMPLETIONSOUND, GameManager.GameState.LEVELCOMPLETE);
        }
        else if (name.Equals("btn_Later"))
        {
            GAManager.Instance.LogDesignEvent("RateUS:Later");

            Destroy(GameObject.FindWithTag("RateUs"));

            if (UserPrefs.isSound)
            {
                SoundManager.Instance.UnMuteSound();
            }
            if (UserPrefs.isMusic)
            {
                SoundManager.Instance.UnMuteMusic();
            }
            GameManager.Instance.ChangeState(GameManager.SoundState.LEVELCOMPLETIONSOUND, GameManager.GameState.LEVELCOMPLETE);
           
        }
        else if (name.Equals("btn_Cancel"))
        {
            GAManager.Instance.LogDesignEvent("RateUS:Cancel");
            Destroy(GameObject.FindWithTag("RateUs"));
            if (UserPrefs.isSound)
                SoundManager.Instance.UnMuteSound();
            if (UserPrefs.isMusic)
                SoundManager.Instance.UnMuteMusic();
            GameManager.Instance.ChangeState(GameManager.SoundState.LEVELCOMPLETIONSOUND, GameManager.GameState.LEVELCOMPLETE);
       

        }
        else if (name.Equals("btn_Review"))
        {
            Invoke("RateUs", 0.5f);
            UserPrefs.isRatesUS = true;
            UserPrefs.Save();
        }
        else//If Respective Number Button is Clicked
        {
            // Star buttons end their name in a digit: for a name ending in '4', GetNumericValue
            // gives 4 and Image1 to Image4 are toggled on. A name not ending in a digit gives -1,
            // so the loop does not run.
            int stars = (int)(char.GetNumericValue(name[name.Length - 1]));
            for (int i = 1; i <= stars; i++)
            {

                string panel = "Image" + i.ToString();

                starsPanel.transform.FindChild(panel).gameObject.GetComponent<Toggle>().isOn = true;
            }
            // Delays the store launch by half a second, and the toggled stars stay visible during
            // that time.
            Invoke("RateUs", 0.5f);
            UserPrefs.isRatesUS = true;
            UserPrefs.Save();
        }

    }
    void RateUs()
    {
        GAManager.Instance.LogDesignEvent("RateUS:Rate");
        
        // isAmazonBuild decides which of the two store URIs is opened.
        if (UserPrefs.isAmazonBuild)
        {
            Application.OpenURL("amzn://apps/android?p=com.bralaria.quarinex.robotcitybattle");
        }
        else
        {
            Application.OpenURL("market://details?id=com.bralaria.quarinex.robotcitybattle");
        }

        if (UserPrefs.isSound)
        {
            SoundManager.Instance.UnMuteSound();
        }
        if (UserPrefs.isMusic)
        {
            SoundManager.Instance.UnMuteMusic();
        }
        // The flag is set here again but not saved, so it only persists through the Save calls
        // made in BtnOnClick.
        UserPrefs.isRatesUS = true;

        GameManager.Instance.ChangeState(GameManager.SoundState.LEVELCOMPLETIONSOUND, GameManager.GameState.LEVELCOMPLETE);

        Destroy(GameObject.FindWithTag("RateUs"));
    }
    void sendRateUsCall()
    {
        Debug.Log("sendRateUsCall");
        Application.OpenURL("market://details?id=com.bralaria.quarinex.robotcitybattle");
    }
}
