/*
 * Stand-in for the Facebook SDK (Facebook.Unity) and its example menu (Facebook.Unity.Example):
 * Init initializes at once and calls back; ActivateApp and the menu's initiate print a line.
 */
using System;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);

    public static class FB
    {
        public static bool IsInitialized { get; private set; }

        /// <summary>
        /// What Facebook's own screens call as they cover the game (false) and leave it (true).
        /// Kept from Init, so that whoever plays Facebook's part can call it.
        /// </summary>
        public static HideUnityDelegate OnHideUnity { get; private set; }

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            IsInitialized = true;
            OnHideUnity = onHideUnity;
            onInitComplete?.Invoke();
        }

        public static void ActivateApp() => Console.WriteLine("[facebook] app activated");
    }
}

namespace Facebook.Unity.Example
{
    public class MainMenu : MonoBehaviour
    {
        public bool initiated;

        public void initiate()
        {
            initiated = true;
            Console.WriteLine("[facebook] menu initiated");
        }
    }
}
