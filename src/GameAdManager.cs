using System;
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// 広告の窓口。バナーとインステは AdController、動画は AdMob のリワード広告。
/// </summary>
public class GameAdManager : SingletonMono<GameAdManager>
{
    public static int InstCounter = 3;
    public static bool watchVideo = false;
    private RewardedAd rewardedAd;

    void Awake()
    {
        LoadVideo();
    }

    public void ShowBanner()
    {
        AdController.ShowAdXBottomBanner();
    }

    public void RemoveBanner()
    {
        AdController.HideAdXBottomBanner();
    }

    public void ShowInterstitial()
    {
        AdController.ShowCompanyAd();
    }

    /// <summary>
    /// onSuccess runs when the reward is earned, onFailure when no video is loaded. The next video
    /// is loaded after each show.
    /// </summary>
    public void ShowVideo(Action onSuccess, Action onFailure)
    {
        if (rewardedAd == null || !rewardedAd.CanShowAd())
        {
            onFailure();
            LoadVideo();
            return;
        }
        rewardedAd.Show((Reward reward) => onSuccess());
        LoadVideo();
    }

    private void LoadVideo()
    {
        RewardedAd.Load("ADMOB_REWARDED_AD_UNIT_ID", new AdRequest.Builder().Build(), (RewardedAd ad, LoadAdError error) =>
        {
            if (error == null)
            {
                rewardedAd = ad;
            }
        });
    }
}
