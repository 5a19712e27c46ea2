/*
 * Stand-in for the Unity Ads SDK (UnityEngine.Advertisements). Initialize loads an ad at once, and
 * showing it uses it up; as the SDK loads its next ad by itself, that one is ready 150 frames
 * (5 seconds) after the show, whatever Time.timeScale is, and IsReady is false in between. A
 * placement shown with options hands ShowResult.Finished to the callback at the end of the frame,
 * as the real video would when it is watched to its end.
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
        static int readyFrame = int.MaxValue;
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId)
        {
            isInitialized = true;
            readyFrame = 0;
        }

        public static bool IsReady() => Engine.frame >= readyFrame;

        /// <summary>Every placement shows the one ad loaded.</summary>
        public static bool IsReady(string placementId) => IsReady();

        public static void Show() => Show("video", null);

        public static void Show(string placementId, ShowOptions showOptions)
        {
            if (!IsReady()) return;
            readyFrame = Engine.frame + 150;
            Console.WriteLine("[ads] Unity Ads " + placementId + " shown");
            if (showOptions?.resultCallback != null)
                Engine.Later(() => showOptions.resultCallback(ShowResult.Finished));
        }
    }
}
