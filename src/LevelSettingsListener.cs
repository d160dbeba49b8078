/*
 * Drives the level settings panel. The sound and music toggles flip the saved UserPrefs flags and
 * swap the button sprite between the plain and "-p" versions from ReferenceScript. They also mute
 * or unmute through SoundManager. Each button dispatches on its own GameObject name, and only the
 * btn_Cancel copy syncs both sprites to the saved flags at Start. Closing destroys the panel and
 * returns to the main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSettingsListener : MonoBehaviour
{
    GameObject btnMusic;
    GameObject btnSound;

    ReferenceScript references;
    GameObject tempObj;

    void Start()
    {

        btnMusic = GameObject.FindWithTag("btnMusic");
        btnSound = GameObject.FindWithTag("btnSound");
        references = GameObject.FindWithTag("Referrer").GetComponent<ReferenceScript>();
        if (gameObject.name.Equals("btn_Cancel"))
        {
            SubMenuManager.Instance.EnableBackground();
            // A "-p" sprite marks the option as off, and the plain sprite marks it as on.
            if (!UserPrefs.isSound)
            {
                btnSound.GetComponent<Image>().sprite = references.GetSprite("Sound-p");
            }
            else
            {
                btnSound.GetComponent<Image>().sprite = references.GetSprite("Sound");
            }

            if (!UserPrefs.isMusic)
            {
                btnMusic.GetComponent<Image>().sprite = references.GetSprite("Music-p");
            }
            else
            {
                btnMusic.GetComponent<Image>().sprite = references.GetSprite("Music");
            }
        }
       
        
    }
    public void BtnOnClick()
    {
        if (!references)
        {
            references = tempObj.GetComponent<ReferenceScript>();
        }
        if (name.Equals("SoundToggle"))
        {
            GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            SetSound();
         }
        else if (name.Equals("MusicToggle"))
        {
            GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            SetMusic();
        }
        else if (name.Equals("RecordingToggle"))
        {
            GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            SetRecording();
        }
        else if (name.Equals("btn_Cancel"))
        {
            
            // Cancel plays its click sound inside Close, so no click is sent here.
            Close();
        }
    }
    public void SetSound()
    {

        if (UserPrefs.isSound)
        {
            UserPrefs.isSound = false;
            // Car sounds are switched on and off together with the sound flag.
            SoundManager.Instance.CarSoundHandling(false);
            Sprite sprite = references.GetSprite("Sound-p");
            btnSound.GetComponent<Image>().sprite = sprite;
            SoundManager.Instance.MuteSound();
        }
        else
        {
            UserPrefs.isSound = true;
            SoundManager.Instance.CarSoundHandling(true);
            Sprite sprite = references.GetSprite("Sound");

            btnSound.GetComponent<Image>().sprite = sprite;
            SoundManager.Instance.UnMuteSound();
        }
        // Save runs after either branch, so the flipped flag is always written.
        UserPrefs.Save();
    }
    public void SetMusic()
    {
        // Unlike SetSound, this looks up the music button again on every call instead of using the
        // one cached in Start.
        btnMusic = GameObject.FindWithTag("btnMusic");
        if (UserPrefs.isMusic)
        {
            UserPrefs.isMusic = false;
            btnMusic.GetComponent<Image>().sprite
                = references.GetSprite("Music-p");
            SoundManager.Instance.MuteMusic();
        }
        else
        {
            UserPrefs.isMusic = true;
            btnMusic.GetComponent<Image>().sprite
                = references.GetSprite("Music");
           
            SoundManager.Instance.UnMuteMusic();
        }
        UserPrefs.Save();

    }
    public void SetRecording()
    {
    }
    public void Close()
    {
        // Removes the whole panel by its tag, then plays the click and switches to MAINMENU.
        Destroy(GameObject.FindWithTag("LevelSettings"));

        GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
        GameManager.Instance.ChangeState(GameManager.GameState.MAINMENU);

    }
    public void PrivacyPolicyButton()
    {
        // Opens the privacy policy address through the platform's URL handler.
        Application.OpenURL("https://docs.example/privacy-policy");
    }
}
