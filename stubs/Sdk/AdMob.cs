/*
 * Stand-in for the AdMob SDK (GoogleMobileAds.Api): LoadAd loads an ad at once; showing an
 * interstitial or rewarded video uses it up. A loaded banner shows until hidden.
 */
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) { }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { Top, Bottom }

    public class BannerView
    {
        readonly AdPosition position;
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.position = position; }
        public void LoadAd(AdRequest request) => Show();
        public void Show() => Console.WriteLine("[ads] AdMob banner shown at " + position);
        public void Hide() => Console.WriteLine("[ads] AdMob banner hidden");
    }

    public class InterstitialAd
    {
        bool loaded;
        public InterstitialAd(string adUnitId) { }
        public void LoadAd(AdRequest request) => loaded = true;
        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Console.WriteLine("[ads] AdMob interstitial shown");
        }
    }

    public class RewardBasedVideoAd
    {
        bool loaded;
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
        public void LoadAd(AdRequest request, string adUnitId) => loaded = true;
        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Console.WriteLine("[ads] AdMob rewarded video shown");
        }
    }

    /// <summary>Named by the game's ad loader interface; nothing raises it here.</summary>
    public class AdFailedToLoadEventArgs : EventArgs { }

    /// <summary>Named by the game's ad loader interface; nothing raises it here.</summary>
    public class CustomNativeEventArgs : EventArgs { }
}
