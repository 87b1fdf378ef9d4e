// Stand-in for the Rollic ads SDK (RollicGames.Advertisements): banners raise their shown/destroyed events; a rewarded ad answers "not shown" unless a test sets another answer.
using System;
using UnityEngine;

namespace RollicGames.Advertisements
{
    public enum RLRewardedAdResult { Success, Failed }

    public static class RollicAds
    {
        static RLRewardedAdResult rewardedAnswer = RLRewardedAdResult.Failed;
        static float? bannerWidth;

        static RollicAds()
        {
            Engine.Resetting += () => { rewardedAnswer = RLRewardedAdResult.Failed; bannerWidth = null; OnBannerShown = null; OnBannerDestroyed = null; };
        }

        public static bool DebugMode { get; set; }
        // The banner spans the screen unless a test sets another width.
        public static float BannerWidth { get => bannerWidth ?? Screen.width; set => bannerWidth = value; }

        public static event Action<string> OnBannerShown;
        public static event Action<string> OnBannerDestroyed;

        public static void ShowBanner() => OnBannerShown?.Invoke("root");
        public static void DestroyBanner() => OnBannerDestroyed?.Invoke("root");

        // Test-only hook: the answer every following rewarded ad gives (until the engine resets).
        public static void SetRewardedAnswer(RLRewardedAdResult result) => rewardedAnswer = result;

        public static void ShowInterstitial(Action onClosed)
        {
            Debug.Log("Interstitial ad shown");
            onClosed?.Invoke();
        }

        public static void ShowRewarded(Action<RLRewardedAdResult> onResult)
        {
            Debug.Log("Rewarded ad: " + rewardedAnswer);
            onResult?.Invoke(rewardedAnswer);
        }
    }
}
