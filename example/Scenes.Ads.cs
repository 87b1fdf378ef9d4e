// Scene 0's ads, remote config, start-up and settings: the ad manager with its banner background and
// a rewarded button, the Elephant core, the third-party start-up, the haptic toggle and the log viewer.
using ElephantSDK;
using UnityCommon.Variables;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
    static partial void BuildAds()
    {
        // The config the game holds offline: the interstitial from level 2 (3 without the key).
        var config = new RemoteParameters();
        config.keys.Add("INTERSTITIAL_ACTIVATION_LEVEL");
        config.values.Add("2");
        Set(Make<ElephantCore>("ElephantCore"), "localParameters", config);
        Make<ThirdParty>("ThirdParty");
        var ads = Make<AdManager>("AdManager");
        ads.sdkInitialized = Asset<BoolVariable>("SdkInitialized");
        Set(ads, "levelCount", level);

        var ui = Make("AdsCanvas", null, typeof(RectTransform)).transform;
        var bg = Make("BannerBG", ui, typeof(RectTransform));
        bg.SetActive(false);
        Make<BannerBGEnabler>("BannerBGEnabler", ui).bg = bg;
        Make("Banner", ui, typeof(RectTransform), typeof(BannerResizer));

        var rw = Make("RewardedButton", ui, typeof(RectTransform), typeof(Button), typeof(RewardedButton)).GetComponent<RewardedButton>();
        rw.button = rw.GetComponent<Button>();
        rw.imgVideo = Make<Image>("RewardedVideoIcon", rw.transform);
        rw.imgProgress = Make<Image>("RewardedProgress", rw.transform);
        rw.id = "scene0_rewarded";
        rw.onSuccess = new UnityEvent();
        rw.onFail = new UnityEvent();
        rw.onTimeout = new UnityEvent();
        rw.button.onClick.AddListener(rw.TryShowRewarded);

        var toggle = Make("HapticToggle", ui, typeof(RectTransform), typeof(Button), typeof(HapticManager), typeof(ButtonVibrator));
        var haptic = toggle.GetComponent<HapticManager>();
        Set(haptic, "isHapticOn", Asset<BoolVariable>("IsHapticOn"));
        Set(haptic, "isHapticSet", Asset<BoolVariable>("IsHapticSet"));
        Set(haptic, "hapticOffImage", Make("HapticOffImage", toggle.transform, typeof(RectTransform), typeof(Image)));
        Set(toggle.GetComponent<ButtonVibrator>(), "button", toggle.GetComponent<Button>());
        toggle.GetComponent<Button>().onClick.AddListener(haptic.ToggleVibration);

        Make("Reporter", null, typeof(Reporter), typeof(ReporterGUI));
    }
}
