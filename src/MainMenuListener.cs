/*
 * Handles the main-menu buttons. Start applies the saved sound and music mute settings. BtnOnClick
 * branches on the button-name string passed in by the UI: most branches play the click sound, log
 * a design event through GAManager, and then open settings, a social page or the more-games popup.
 * ShareButton toggles a forward or reverse animation of the share buttons. Play starts a fade,
 * waits Variables.fadding_time through Invoke, then switches to vehicle selection and destroys
 * this object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using DarkArtsStudios.ScreenshotCreator;


public class MainMenuListener : MonoBehaviour
{

    /// <summary>
    /// True while the share buttons are shown; it starts false, so the first ShareButton press
    /// plays the animations forward and the second plays them in reverse.
    /// </summary>
    bool shareButtonToggle = false;
    public ITweenMagic facebookButton;
    public ITweenMagic twitterButton;
    public ITweenMagic connectline;


    // Use this for initialization
    void Start()
    {

        if (GameObject.FindWithTag("MainMenu"))
        {
        }
            // Applies the saved mute preferences every time this menu starts.
            AudioHandler();
    }

    
    public void ShareButton()
    {

        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
        shareButtonToggle = !shareButtonToggle;
        if (shareButtonToggle)
        {
            facebookButton.PlayForwardUIMovement();                       
            twitterButton.PlayForwardUIMovement();
            connectline.PlayForwardUIMovement();
        }
        else
        {
            facebookButton.PlayReverseUIMovement();            
            twitterButton.PlayReverseUIMovement();
            connectline.PlayReverseUIMovement();
        }
    }





    /// <summary>
    /// The name argument comes from the button's click binding, not from this object's name; a
    /// string that matches no branch does nothing.
    /// </summary>
    public void BtnOnClick(string name)
    {

        if (name.Equals("btn_PlayMM"))
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Play");
            SingletonForScripts<FaddingMenu>.Instance.FadeInOutEffect();
            // Invoke delays the switch until the fade finishes and looks the method up by its
            // string name, so renaming SwitchNextMenuInvoke breaks this without a compile error.
            Invoke("SwitchNextMenuInvoke", Variables.fadding_time);
            CarSoundHandling(false);
        }
        else if (name.Equals("btn_Settings"))
        {
            SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Settings");
            // The click sound for settings is played by ShowSettingMenu's combined ChangeState
            // call, not here.
            ShowSettingMenu();
        }
        else if (name.Equals("btn_Facebook"))
        {
            // The Facebook click logs two design events, this one and MainMenu:Facebook below.
            SingeltonBase<GAManager>.Instance.LogDesignEvent("Mainmenu");
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Facebook");
            ShowFacebook();
        }
        else if (name.Equals("btn_Twitter"))
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Twitter");
            ShowTwitter();
        }
        else if (name.Equals("btn_MoreGames"))
        {
            SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:MoreGames");
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            MoreGames();
        }
    }

    public void ShowFacebook()
    {
        Application.OpenURL("https://www.facebook.com/ExampleGamesStudio/");
    }

    public void ShowTwitter()
    {
        Application.OpenURL("https://twitter.com/ExampleGamesStudio");
    }

    public void ShowSettingMenu()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,
                                                      GameManager.GameState.LEVELSETTINGS);
    }

    public void MoreGames()
    {
        // Each call creates a new popup instance from the Resources folder path.
        Instantiate(Resources.Load("uGUIMenus/MoreGamesPopUp"));
    }


    public void DisableSignInButton()
    {
        // Compares this GameObject's name, so the object is hidden only when this component sits
        // on the btn_MoreGames button.
        if (this.name.Equals("btn_MoreGames"))
        {
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Sound and music are muted or unmuted independently, each from its own UserPrefs flag.
    /// </summary>
    private void AudioHandler()
    {
        if (UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteSound();
        }
        else
        {
            SingeltonBase<SoundManager>.Instance.MuteSound();
        }

        //Music setting
        if (UserPrefs.isMusic)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        }
        else
        {
            SingeltonBase<SoundManager>.Instance.MuteMusic();
        }
    }

    void SwitchNextMenuInvoke()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.VEHICLESELECTIONMENU);
        SingeltonBase<MenuManager>.Instance.SwitchNextMenu();

        // Runs only after control has been handed to the next menu, so the main menu is removed
        // once the new one is requested.
        Destroy(gameObject);
    }

    void CarSoundHandling(bool value)
    {
    }
}
