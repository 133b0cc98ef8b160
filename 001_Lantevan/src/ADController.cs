using System;
using Lantevan.BannerAd;

public class ADController {
    public static Action onChartboostInterstitialDismiss;
    public static Action onApplovinRewardedInterstitialDisplay;
    private static Action cb_OnAdEnd = null;

    public static void Setup() {
#if UNITY_ANDROID
        AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");
#endif
        AppLovin.InitializeSdk();
        AppLovin.SetVerboseLoggingOn("true");
        AppLovin.PreloadInterstitial();
        AppLovin.LoadRewardedInterstitial();
        AppLovin.SetUnityAdListener("ApplovinLifeTrack");
         if (cb_OnAdEnd == null) {
            cb_OnAdEnd = () => {
                NotifyVideoApproved();
            };
        }
        VunglePlugin.onAndroidVungleAdEnd += cb_OnAdEnd;
    }

    public static int CountDownForEachInterstitial {
        get {
            return UnityEngine.PlayerPrefs.GetInt("GamePlayCount", 0);
        }
        set {
            UnityEngine.PlayerPrefs.SetInt("GamePlayCount", value);
        }
    }

    public static void DisplayVideoAd() {
        float AppRate = EconomyData.AppVunglevideoRate;
        if (!VunglePlugin.isAdvertAvailable) AppRate = 0;
        else if (!AppLovin.IsIncentInterstitialReady()) AppRate = 1f;

        if (UnityEngine.Random.value < AppRate) VunglePlugin.DisplayAdvert();
        else AppLovin.ShowRewardedInterstitial();
    }

    public static bool isVideoReady {
        get {
            return (AppLovin.IsIncentInterstitialReady() || VunglePlugin.isAdvertAvailable);
        }
    }

    public static void NotifyVideoApproved() {
        if (onApplovinRewardedInterstitialDisplay != null)
            onApplovinRewardedInterstitialDisplay();
    }

    public static bool isNationalAndInterstitialReady {
        get {
            if (CountDownForEachInterstitial < 1) return false;
            if (UserProfile.IsVip) return isFeatureAdReady;
            return isFeatureAdReady || isCBInterstitialReady || AppLovin.HasPreloadedInterstitial();
        }
    }

    public static bool isFeatureAdReady {
        get {
            return FTBannerAdSource.FeatureAd != null && FTBannerAdSource.FeatureAd.AdTex != null;
        }
    }

    public static bool  isCBInterstitialReady {
        get {
            return Chartboost.CBBinding.hasCachedInterstitial(null);
        }
    }

    public static void Show() {
        if (!isNationalAndInterstitialReady)
            return;

        CountDownForEachInterstitial = 0;

        if (UserProfile.IsVip) {
            ShowFeatureAd();
            return;
        }
        float rand = UnityEngine.Random.value;
        if (rand < FTAdGlobalSetting.InterstitialRate && AppLovin.HasPreloadedInterstitial()) {
            AppLovin.ShowInterstitial();
        }
        else {
            rand -= FTAdGlobalSetting.InterstitialRate;
            if (rand < FTAdGlobalSetting.CBInterstitialRate && isCBInterstitialReady)
                Chartboost.CBBinding.showInterstitial(null);
            else {
                rand += FTAdGlobalSetting.CBInterstitialRate;
                if (isFeatureAdReady) ShowFeatureAd();
            }
        }
    }

    public static void ShowFeatureAd() {
        if (onChartboostInterstitialDismiss != null)
            onChartboostInterstitialDismiss();
    }
}
