/*
 * Holds ad event handlers that keep audio and the pause count in step with ads. Rewarded and
 * interstitial ads resume the game BGM when closed, and an interstitial stops all sound when it
 * opens. A banner click lowers PausedCount by one; the other handlers have no body.
 */
using UnityEngine;

/// <summary>
/// 広告
/// </summary>
public class VideoScript : MonoBehaviour
{
    void Start()
    {
    }


    #region ビデオ広告
    private void RewardedVideoAdOpenedEvent()
    {
    }

    private void RewardedVideoAdClosedEvent()
    {
        Sound.PlayBGM("game");
    }

    private void RewardedVideoAvailabilityChangedEvent(bool canShowAd)
    {
    }

    private void RewardedVideoAdStartedEvent()
    {
    }

    private void RewardedVideoAdEndedEvent()
    {
    }
    #endregion

    #region インタースティシャル広告

    private void InterstitialAdReadyEvent()
    {
    }

    private void InterstitialAdShowSucceededEvent()
    {
    }

    private void InterstitialAdClickedEvent()
    {
    }

    private void InterstitialAdOpenedEvent()
    {
        Sound.StopAllSound();
    }

    private void InterstitialAdClosedEvent()
    {
        Sound.PlayBGM("game");
    }

    private void InterstitialAdRewardedEvent()
    {
    }
    #endregion

    #region バナー広告
    //----- バナー広告 -----
    private void BannerAdLoadedEvent()
    {
    }

    private void BannerAdClickedEvent()
    {
        // カウントをマイナス1する
        int num = UserData.GetInt("PausedCount");
        // Reads, decrements and writes back, so a stored 3 becomes 2. The value is not clamped, so
        // 0 becomes -1.
        num--;
        UserData.SetInt("PausedCount", num);
    }

    private void BannerAdScreenPresentedEvent()
    {
    }

    private void BannerAdScreenDismissedEvent()
    {
    }

    private void BannerAdLeftApplicationEvent()
    {
    }
    #endregion
}
