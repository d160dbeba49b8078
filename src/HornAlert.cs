/*
 * Honks through the main camera's AudioSource when a Car-tagged collider enters this trigger, if
 * sound is on, play is not paused, points are non-negative and nothing is playing; any trigger
 * entry stops it while paused or once points reach the level target.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HornAlert : MonoBehaviour
{
    private AudioSource source;
    public static bool gamePaused = false;
    // Use this for initialization
    void Start()
    {
        source = Camera.main.GetComponent<AudioSource>();
    }

    void OnTriggerEnter(Collider collide)
    {
        if (collide.CompareTag("Car") && !source.isPlaying && Variables.points >= 0 && UserPrefs.isSound &&!gamePaused)
        {
            source.Play();
        }
        if (gamePaused)
        {
            source.Stop();
        }
        if(Variables.points >= Constants.LevelTargetPoints[UserPrefs.currentLevel])
        {
            source.Stop();
        }
    }
  
}
