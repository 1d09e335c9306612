// Plain stand-ins for the ad SDKs (AdMob's GoogleMobileAds.Api and i-mobile's Unity plugin): they
// print what they are asked to do and serve no ads. The rewarded video loads unless the environment
// variable ADMOB_NO_FILL is set, and showing it grants the reward.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Bottom,
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class BannerView
    {
        private readonly string adUnitId;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            Engine.Print("[ad] banner loaded " + adUnitId);
        }

        public void Show()
        {
            Engine.Print("[ad] banner shown");
        }

        public void Hide()
        {
            Engine.Print("[ad] banner hidden");
        }
    }

    public class Reward
    {
    }

    public class LoadAdError
    {
    }

    public class RewardedAd
    {
        private readonly string adUnitId;
        private bool shown;

        private RewardedAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public static void Load(string adUnitId, AdRequest request, Action<RewardedAd, LoadAdError> adLoadCallback)
        {
            if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("ADMOB_NO_FILL")))
            {
                Engine.Print("[ad] no rewarded video to load " + adUnitId);
                adLoadCallback(null, new LoadAdError());
                return;
            }
            Engine.Print("[ad] rewarded video loaded " + adUnitId);
            // The callback runs at once, inside Load, where AdMob calls it later when loading
            // finishes or fails.
            adLoadCallback(new RewardedAd(adUnitId), null);
        }

        public bool CanShowAd()
        {
            return !shown;
        }

        public void Show(Action<Reward> userRewardEarnedCallback)
        {
            shown = true;
            Engine.Print("[ad] rewarded video shown " + adUnitId);
            // The reward is granted at once on Show, where AdMob grants it only after the user has
            // watched the ad.
            userRewardEarnedCallback(new Reward());
        }
    }
}

public static class IMobileSdkAdsUnityPlugin
{
    public enum AdType
    {
        AD_320_50,
    }

    public enum AdAlignPosition
    {
        CENTER,
    }

    public enum AdValignPosition
    {
        TOP,
    }

    private static int views;

    public static void registerInline(string publisherId, string mediaId, string spotId)
    {
        Engine.Print("[ad] i-mobile inline registered " + spotId);
    }

    public static void registerFullScreen(string publisherId, string mediaId, string spotId)
    {
        Engine.Print("[ad] i-mobile full screen registered " + spotId);
    }

    public static void start(string spotId)
    {
        Engine.Print("[ad] i-mobile started " + spotId);
    }

    public static void addObserver(string gameObjectName)
    {
        Engine.Print("[ad] i-mobile observer " + gameObjectName);
    }

    public static void show(string spotId)
    {
        Engine.Print("[ad] i-mobile full screen shown " + spotId);
    }

    public static int show(string spotId, AdType adType, AdAlignPosition alignPosition, AdValignPosition valignPosition, bool iconViewLayoutAdjustment)
    {
        Engine.Print("[ad] i-mobile inline shown " + spotId);
        return ++views;
    }

    public static void setVisibility(int adViewId, bool visible)
    {
        Engine.Print("[ad] i-mobile inline " + adViewId + (visible ? " visible" : " hidden"));
    }
}
