/*
 * Stand-in for the Heyzap SDK (Heyzap): Fetch loads a video at once; showing it uses it up.
 */
using System;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;
        public static void Start(string publisherId, int options) { }
    }

    public static class HZVideoAd
    {
        static bool available;
        public static void Fetch() => available = true;
        public static bool IsAvailable() => available;

        public static void Show()
        {
            if (!available) return;
            available = false;
            Console.WriteLine("[ads] Heyzap video shown");
        }
    }
}
