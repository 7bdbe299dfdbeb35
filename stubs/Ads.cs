// Stand-ins for the ad and share services: Unity Ads (UnityEngine.Advertisements), the AdsManager
// plug-in (AdMob and Heyzap) and SocialNetworks. Nothing is fetched or shown: each keeps its state
// and prints one line a call.
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isInitialized;

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
            Player.Say("[unityads] initialized " + gameId);
        }

        /// <summary>A video is ready once the service is initialised.</summary>
        public static bool IsReady() { return isInitialized; }

        public static void Show() { Player.Say("[unityads] video shown"); }
    }
}

public static class AdsManager
{
    public static bool bannerShown, interstitialLoaded;

    public static void ShowBanner()
    {
        bannerShown = true;
        Player.Say("[admob] banner shown");
    }

    public static void HideBanner()
    {
        bannerShown = false;
        Player.Say("[admob] banner hidden");
    }

    public static void LoadAdmobInterstitial()
    {
        interstitialLoaded = true;
        Player.Say("[admob] interstitial loaded");
    }

    public static void CancelAdmobInterstitial()
    {
        interstitialLoaded = false;
        Player.Say("[admob] interstitial cancelled");
    }

    /// <summary>Shows the loaded interstitial once; with none loaded there is nothing to show.</summary>
    public static void ShowAdmobInterstitial()
    {
        Player.Say(interstitialLoaded ? "[admob] interstitial shown" : "[admob] no interstitial loaded");
        interstitialLoaded = false;
    }

    public static void ShowHeyzapInterstitial() { Player.Say("[heyzap] interstitial shown"); }
}

public static class SocialNetworks
{
    public static void ShareURL(string title, string url) { Player.Say("[share] " + title + " " + url); }
}
