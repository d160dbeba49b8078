/*
 * Button handlers for the player-selection screen. Play and Back each play the click sound and
 * start the fade, then call MenuManager after Variables.fadding_time to move to the next or
 * previous menu; the delay uses Invoke with method names. Back first removes any
 * LockedLevelScriptCoinVideo-tagged popup. WatchVideoAd sets the pending reward type to free coins
 * before asking AdsManager for a rewarded video.
 */
using UnityEngine;

public class PlayerSelectionButtonFunctions : MonoBehaviour
{
    public void Play()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
        SingletonForScripts<FaddingMenu>.Instance.FadeInOutEffect();
        Invoke("SwitchNextMenuInvoke", Variables.fadding_time);
    }

    public void Back()
    {
        if (GameObject.FindWithTag("LockedLevelScriptCoinVideo"))
            Destroy(GameObject.FindWithTag("LockedLevelScriptCoinVideo"));
        
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
        SingletonForScripts<FaddingMenu>.Instance.FadeInOutEffect();
        Invoke("SwitchPreviousMenuInvoke", Variables.fadding_time);
    }

    void SwitchNextMenuInvoke()
    {
        SingeltonBase<MenuManager>.Instance.SwitchNextMenu();
    }

    void SwitchPreviousMenuInvoke()
    {
        SingeltonBase<MenuManager>.Instance.SwitchPreviousMenu();
    }

    public void WatchVideoAd()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
        Variables.videoAdRewardType = Variables.VideoAdReward.FREE_COINS;

        SingeltonBase<AdsManager>.Instance.ShowRewardedVideo();
    }
}
