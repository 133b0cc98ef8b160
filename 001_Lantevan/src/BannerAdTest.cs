using System.Collections;
using UnityEngine;

public class BannerAdTest : MonoBehaviour
{
    public GameAdShow featureAd;
    public FTSlideAd slideAd;

    IEnumerator Start()
    {
        // Reference layout size, set before the loads below.
        Lantevan.BannerAd.FTAdGlobalSetting.DesignWidth = 854;
        Lantevan.BannerAd.FTAdGlobalSetting.DesignHeight = 480;

        // Ad list loads first, then settings, and both finish before either ad is shown.
        yield return  FTGameAdLoader.StartLoad(0);
        yield return Lantevan.BannerAd.FTAdGlobalSetting.LoadSetting();
        featureAd.Show();
        slideAd.Show();


    }
}
