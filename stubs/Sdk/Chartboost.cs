/*
 * Stand-in for the Chartboost SDK (ChartboostSDK): a cache call loads an ad for its location at
 * once; showing it uses it up.
 */
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
    public class CBLocation
    {
        readonly string name;
        CBLocation(string name) { this.name = name; }
        public static readonly CBLocation Default = new CBLocation("Default");
        public override string ToString() => name;
    }

    public static class Chartboost
    {
        static readonly HashSet<CBLocation> interstitials = new HashSet<CBLocation>(), videos = new HashSet<CBLocation>();

        public static void CreateWithAppId(string appId, string appSignature) { }
        /// <summary>
        /// Caching here succeeds at once, whether or not CreateWithAppId ran; the SDK fetches the
        /// ad over the network, so hasInterstitial turns true only later.
        /// </summary>
        public static void cacheInterstitial(CBLocation location) => interstitials.Add(location);
        public static void cacheRewardedVideo(CBLocation location) => videos.Add(location);
        public static bool hasInterstitial(CBLocation location) => interstitials.Contains(location);
        public static bool hasRewardedVideo(CBLocation location) => videos.Contains(location);

        public static void showInterstitial(CBLocation location)
        {
            if (interstitials.Remove(location))
                Console.WriteLine("[ads] Chartboost interstitial shown at " + location);
        }

        public static void showRewardedVideo(CBLocation location)
        {
            if (videos.Remove(location))
                Console.WriteLine("[ads] Chartboost rewarded video shown at " + location);
        }
    }
}
