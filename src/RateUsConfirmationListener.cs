/*
 * Asks the player whether they want to rate the game. On creation it mutes music if music is on,
 * and pauses through the Manager when one exists. Yes spawns the LevelRateUs prefab from Resources
 * and removes this dialog. No saves the rated flag and restores audio from the saved flags. If the
 * previous state was GAMEPLAY or CAMERAROTATION, it also moves to level complete.
 */
using UnityEngine;

public class RateUsConfirmationListener : MonoBehaviour
{

    void Awake()
    {
        if (UserPrefs.isMusic)
        {
            SoundManager.Instance.MuteMusic();
        }

        if (GameObject.FindWithTag("Manager"))
        {
            GameObject.FindWithTag("Manager").GetComponent<PauseResume>().pauseGame();
        }
    }
   public void onBtnYes()
	{
        GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);

        Instantiate(Resources.Load("uGUIMenus/LevelRateUs"));
        Destroy(gameObject);
    }
	public void onBtnNo()
	{
	
            // Declining also sets isRatesUS, just as rating does.
            UserPrefs.isRatesUS = true;
            UserPrefs.Save();
        

        if (UserPrefs.isSound)
        {
            SoundManager.Instance.UnMuteSound();
        }
        if (UserPrefs.isMusic)
        {
            SoundManager.Instance.UnMuteMusic();
        }
        GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
        if (GameManager.Instance.GetPreviousGameState() == GameManager.GameState.GAMEPLAY)
        {
            
            GameManager.Instance.ChangeState(GameManager.SoundState.LEVELCOMPLETIONSOUND, GameManager.GameState.LEVELCOMPLETE);
        }
        else if (GameManager.Instance.GetPreviousGameState() == GameManager.GameState.CAMERAROTATION)
        {
            
            GameManager.Instance.ChangeState(GameManager.SoundState.LEVELCOMPLETIONSOUND, GameManager.GameState.LEVELCOMPLETE);
        }
        Destroy(gameObject);
    }
}
