/*
 * Stand-in for the Unity Ads SDK (UnityEngine.Advertisements). Initialize loads an ad at once, and
 * showing it uses it up. A placement shown with options hands ShowResult.Finished to the callback
 * at the end of the frame, as the real video would when it is watched to its end.
 */
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool ready;
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId)
        {
            isInitialized = true;
            ready = true;
        }

        public static bool IsReady() => ready;

        public static void Show() => Show("video", null);

        public static void Show(string placementId, ShowOptions showOptions)
        {
            if (!ready) return;
            ready = false;
            Console.WriteLine("[ads] Unity Ads " + placementId + " shown");
            if (showOptions?.resultCallback != null)
                Engine.Later(() => showOptions.resultCallback(ShowResult.Finished));
        }
    }
}
