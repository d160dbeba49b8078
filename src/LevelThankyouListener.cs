/*
 * Shows the thank-you popup with the unlocked text hidden. Pressing OK destroys the popup by its
 * tag.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelThankyouListener : MonoBehaviour
{
    public Image successful_purchase_text;
    public Image successul_unlocked_text;
    // Use this for initialization
    void Start()
    {
        successul_unlocked_text.enabled = false;
      
    }

    public void OnOkBtnClick()
    {
        Destroy(GameObject.FindWithTag("LevelThankyou"));
    }
}
