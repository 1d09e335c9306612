/*
 * Sets up banner and full-screen ads when this component starts, and counts how often the app
 * resumes. Start registers the IMobileSdkAdsUnityPlugin inline and full-screen spots, then creates
 * and loads a Google Mobile Ads bottom banner. Both banners are hidden right after they are
 * created. The static Show and Hide methods later toggle them through the static bannerView and
 * adViewId, so those methods need Start to have run first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using GoogleMobileAds.Api;
using System.Security.Cryptography;

public class AdController : MonoBehaviour
{
    public static bool watchMovie = false;
    /// <summary>
    /// Holds the view id returned by the plugin's show call for the inline banner;
    /// HideCompanyBanner and ShowCompanyBanner pass it to setVisibility.
    /// </summary>
    static int adViewId;
    public static BannerView bannerView;
    AdRequest request;
    // IronSourceAppキー
    string ironSourceAppKey = "IRONSOURCE_APP_KEY";
    /// <summary>
    /// Queued actions run inside Update on the main thread; only the dequeue step is done under a
    /// lock on this queue.
    /// </summary>
    private readonly Queue<Action> _mainQueue = new Queue<Action>();
    // Start is called before the first frame update
    void Start()
    {
        // アドミックス初期化
        CompanyAdInit();
        RequestBottomBanner();
        GameAdManager.Instance.RemoveBanner();
    }

    // Update is called once per frame
    void Update()
    {
        // Drains every queued action each frame, and each action is called after the lock is
        // released.
        while (_mainQueue.Count > 0)
        {
            Action action;
            lock (_mainQueue)
            {
                action = _mainQueue.Dequeue();
            }
            action();
        }
    }

    public void RequestBottomBanner()
    {

        // Create a 320x50 banner at the bottom of the screen.
        string bannerId = "ADMOB_BANNER_AD_UNIT_ID";
        bannerView = new BannerView(bannerId, AdSize.Banner, AdPosition.Bottom);

        request = new AdRequest.Builder().Build();

        bannerView.LoadAd(request);
        // The banner loads hidden and stays invisible until ShowAdXBottomBanner is called.
        HideAdXBottomBanner();
    }

    public static void ShowMovieAd()
    {

    }

    public static void ShowInterstitial()
    {

    }

    public static void ShowBottomBanner()
    {

    }

    public static void HideBottomBanner()
    {

    }

    public static void ShowAdXBottomBanner()
    {
        HideAdXBottomBanner();
        bannerView.Show();
    }

    public static void HideAdXBottomBanner()
    {
        bannerView.Hide();
    }

    void CompanyAdInit()
    {
        IMobileSdkAdsUnityPlugin.registerInline("IMOBILE_PUBLISHER_ID", "IMOBILE_MEDIA_ID", "IMOBILE_INLINE_SPOT_ID");
        IMobileSdkAdsUnityPlugin.start("IMOBILE_INLINE_SPOT_ID");
        // Shows the inline 320x50 ad at the top centre and keeps its view id, then hides it at
        // once so it stays invisible until ShowCompanyBanner.
        adViewId = IMobileSdkAdsUnityPlugin.show("IMOBILE_INLINE_SPOT_ID", IMobileSdkAdsUnityPlugin.AdType.AD_320_50, IMobileSdkAdsUnityPlugin.AdAlignPosition.CENTER, IMobileSdkAdsUnityPlugin.AdValignPosition.TOP, true);
        HideCompanyBanner();

        IMobileSdkAdsUnityPlugin.registerFullScreen("IMOBILE_PUBLISHER_ID", "IMOBILE_MEDIA_ID", "IMOBILE_FULLSCREEN_SPOT_ID");
        IMobileSdkAdsUnityPlugin.addObserver(gameObject.name);
        IMobileSdkAdsUnityPlugin.start("IMOBILE_FULLSCREEN_SPOT_ID");
    }

    public static void HideCompanyBanner()
    {
        IMobileSdkAdsUnityPlugin.setVisibility(adViewId, false);
    }

    public static void ShowCompanyBanner()
    {
        IMobileSdkAdsUnityPlugin.setVisibility(adViewId, true);
    }

    public static void ShowCompanyAd()
    {
        // Calls the spot-ready handler directly with the full-screen spot id, which shows the
        // full-screen ad.
        imobileSdkAdsSpotDidReady("IMOBILE_FULLSCREEN_SPOT_ID");
    }

    #region イベントハンドラ

    private static void imobileSdkAdsSpotDidReady(string spotId)
    {
        // Only the full-screen spot id triggers a show; any other spot id is ignored.
        if (spotId == "IMOBILE_FULLSCREEN_SPOT_ID")
        {
            IMobileSdkAdsUnityPlugin.show("IMOBILE_FULLSCREEN_SPOT_ID");
        }
    }
    #endregion


    /// <summary>
    /// On pause, sets the "pause" flag. On resume, increments PausedCount unless the "Twetter" flag
    /// is set; in that case the flag is cleared and this resume is not counted. Example: with
    /// PausedCount 3 and Twetter false it becomes 4; with Twetter true it stays 3 and Twetter
    /// becomes false.
    /// </summary>
    void OnApplicationPause(bool isPaused)
    {
        if (isPaused)    // ポーズ状態になったとき
        {
            UserData.SetFlag("pause", true);
            Debug.Log("<color=red>onPause</color>");
        }
        else
        {
            if (UserData.GetFlag("Twetter"))
            {
                UserData.SetFlag("Twetter", false);
                return;
            }

            int _pauseCount = UserData.GetInt("PausedCount");
            _pauseCount++;

            UserData.SetInt("PausedCount", _pauseCount);
        }
    }

    public static void Check()
    {
        switch (Application.internetReachability)
        {
            // ネットに未接続の場合
            case NetworkReachability.NotReachable:
                break;

            // モバイル通信時のみ、常時ネットに接続している場合
            case NetworkReachability.ReachableViaCarrierDataNetwork:
                break;

            // Wi-Fi接続時のみ、常時ネットに接続している場合
            case NetworkReachability.ReachableViaLocalAreaNetwork:
                break;
        }
    }
}
