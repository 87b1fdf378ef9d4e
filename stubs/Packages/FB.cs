// Stand-in for the Facebook SDK (Facebook.Unity): Init completes at once and calls back; ActivateApp logs.
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);

    public static class FB
    {
        static FB() { Engine.Resetting += () => IsInitialized = false; }

        public static bool IsInitialized { get; private set; }

        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null)
        {
            IsInitialized = true;
            onInitComplete?.Invoke();
        }

        public static void ActivateApp() => Debug.Log("FB: ActivateApp");
    }
}
