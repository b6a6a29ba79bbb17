// Stand-ins for the ad SDKs (Google Mobile Ads with its demo script, Heyzap, Chartboost): they
// show nothing and record each request in Host.adCalls.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) { Host.adCalls.Add("MobileAds.Initialize " + appId); }
    }
}

public static class GoogleMobileAdsDemoScript
{
    public static void RequestBanner() { Host.adCalls.Add("RequestBanner"); }
    public static void RequestInterstitial() { Host.adCalls.Add("RequestInterstitial"); }
    public static void ShowInterstitial() { Host.adCalls.Add("ShowInterstitial"); }
}

public static class HeyzapAds
{
    public const int FLAG_NO_OPTIONS = 0;
    public static void start(string publisherId, int options) { Host.adCalls.Add("HeyzapAds.start " + publisherId); }
}

public static class HZInterstitialAd
{
    public static void fetch(string tag) { Host.adCalls.Add("HZInterstitialAd.fetch " + tag); }
    public static void show(string tag) { Host.adCalls.Add("HZInterstitialAd.show " + tag); }
}

namespace ChartboostSDK
{
    /// <summary>
    /// Only Default exists in this stub, whereas the Chartboost SDK's CBLocation also defines other
    /// named locations.
    /// </summary>
    public sealed class CBLocation
    {
        readonly string name;
        CBLocation(string name) { this.name = name; }
        public static readonly CBLocation Default = new CBLocation("Default");
        public override string ToString() { return name; }
    }

    public static class Chartboost
    {
        public static void cacheInterstitial(CBLocation location) { Host.adCalls.Add("Chartboost.cacheInterstitial " + location); }
        public static void showInterstitial(CBLocation location) { Host.adCalls.Add("Chartboost.showInterstitial " + location); }
    }
}
