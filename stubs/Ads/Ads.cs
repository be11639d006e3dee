// Stand-ins for the ad and analytics SDKs (AppLovin, AdMob, Google Analytics). Not their code: these
// services are not rebuilt; each call prints what the SDK would do. No AppLovin interstitial is
// preloaded until the host or a test calls AppLovin.PreloadInterstitial.
using System;

public static class AppLovin
{
    static bool interstitialPreloaded;

    public static void InitializeSdk() => Console.WriteLine("AppLovin: SDK initialised");
    public static void PreloadInterstitial() => interstitialPreloaded = true;
    public static bool HasPreloadedInterstitial() => interstitialPreloaded;

    public static void ShowInterstitial()
    {
        Console.WriteLine("AppLovin: interstitial shown");
        interstitialPreloaded = false;
    }

    public static void ShowAd() => Console.WriteLine("AppLovin: banner shown");
    public static void HideAd() => Console.WriteLine("AppLovin: banner hidden");
    // No rewarded video is ever loaded here.
    public static bool IsIncentInterstitialReady() => false;
    public static void ShowRewardedInterstitial() => Console.WriteLine("AppLovin: no rewarded video to show");
}

public class AdmobAd
{
    static readonly AdmobAd instance = new AdmobAd();

    public static AdmobAd Instance() => instance;

    public void Init(string adUnitId) => Console.WriteLine("AdMob: initialised with " + adUnitId);
    public void LoadInterstitialAd() => Console.WriteLine("AdMob: interstitial requested");
    public void ShowInterstitialAd() => Console.WriteLine("AdMob: interstitial shown");
    public void ShowBannerAd() => Console.WriteLine("AdMob: banner shown");
    public void HideBannerAd() => Console.WriteLine("AdMob: banner hidden");
    // No rewarded video is ever loaded here.
    public bool IsRewardedVideoReady() => false;
    public void ShowRewardedVideo() => Console.WriteLine("AdMob: no rewarded video to show");
}

public static class Analytics
{
    public static readonly AnalyticsTracker gua = new AnalyticsTracker();
}

public class AnalyticsTracker
{
    public void sendEventHit(string category, string action, string label, int value) =>
        Console.WriteLine("Analytics: " + category + " " + action + (label == null ? "" : " " + label) + " " + value);
}
