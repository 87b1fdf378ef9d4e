/*
 * Drives scene 0's ad and settings features through World.Run commands that advance frames and
 * press objects by name, then checks components, Time.timeScale and PlayerPrefs. The
 * rewarded-button tests count how often its onFail, onSuccess or onTimeout event fires and check
 * that the pause caused by the press is undone. The others cover remote-config values, the banner
 * background and the haptic toggle.
 */
using ElephantSDK;
using RollicGames.Advertisements;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AdsTests
{
    static T Get<T>(string name) => Commands.Find(name).GetComponent<T>();

    [Fact]
    public void RewardedButtonPausesAndOnFailResumesWithTheButtonEnabled()
    {
        World.Start(0);
        World.Run("frames 5");
        int failed = 0;
        Get<RewardedButton>("RewardedButton").onFail.AddListener(() => failed++);
        // With no rewarded answer set, the request has failed by the end of the press itself,
        // before any frame runs; the game is resumed, the button is usable again and nothing is
        // recorded as watched.
        World.Run("press RewardedButton");
        Assert.Equal(1, failed);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Get<Button>("RewardedButton").interactable);
        Assert.True(Commands.Find("RewardedVideoIcon").activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("RewardedWatched"));
    }

    [Fact]
    public void RewardedSuccessRewardsResumesAndHidesTheVideoIcon()
    {
        World.Start(0);
        World.Run("frames 5");
        // The answer is set before the press so the request resolves as watched, which hides the
        // video icon and stores RewardedWatched as 1.
        RollicAds.SetRewardedAnswer(RLRewardedAdResult.Success);
        int rewarded = 0;
        Get<RewardedButton>("RewardedButton").onSuccess.AddListener(() => rewarded++);
        World.Run("press RewardedButton");
        Assert.Equal(1, rewarded);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Get<Button>("RewardedButton").interactable);
        Assert.False(Commands.Find("RewardedVideoIcon").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("RewardedWatched"));
    }

    [Fact]
    public void SkippedAdsAreUnavailableSoTheRequestTimesOutAfterThePause()
    {
        World.Start(0);
        World.Run("frames 5");
        Prefs.adStatus.skipAds = true;
        Assert.False(AdManager.Instance.IsRewardedVideoAvailable());
        int timedOut = 0;
        Get<RewardedButton>("RewardedButton").onTimeout.AddListener(() => timedOut++);
        // Sixty frames after the press the game is still paused with the button locked; after 210
        // frames in all, the timeout has fired once and both are restored.
        World.Run("press RewardedButton", "frames 60");
        Assert.Equal(0f, Time.timeScale);
        Assert.False(Get<Button>("RewardedButton").interactable);
        World.Run("frames 150");
        Assert.Equal(1, timedOut);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Get<Button>("RewardedButton").interactable);
    }

    [Fact]
    public void RemoteValuesComeFromTheConfigOrTheirDefaults()
    {
        World.Start(0);
        Assert.Equal(2f, RCW.INTERSTITIAL_ACTIVATION_LEVEL);
        Assert.Equal(0f, RCW.INTERSTITIAL_WAIT_TIME);
        var p = new RemoteParameters();
        // Keys and values are parallel lists, pairing ADS_ON with false, REPEAT_LEVEL with 9 and
        // LEVEL_ORDER with 2,0,1.
        p.keys.AddRange(new[] { "ADS_ON", "REPEAT_LEVEL", "LEVEL_ORDER" });
        p.values.AddRange(new[] { "false", "9", "2,0,1" });
        // Once the config is replaced, RCW reads from it: the bool and int come back parsed from
        // their strings, LEVEL_ORDER stays text, and INCREMENTAL_START_PRICE, absent from the
        // config, keeps its default of 150.
        ElephantCore.Instance.rc = new RemoteConfig(p);
        Assert.False(RCW.ADS_ON);
        Assert.Equal(9, RCW.REPEAT_LEVEL);
        Assert.Equal("2,0,1", RCW.LEVEL_ORDER);
        Assert.Equal(150, RCW.INCREMENTAL_START_PRICE);
    }

    [Fact]
    public void BannerBackgroundFollowsTheBannerAndTheBannerIs120Or200High()
    {
        World.Start(0);
        World.Run("frames 5");
        var bg = Commands.Find("BannerBG");
        Assert.True(bg.activeSelf);
        RollicAds.DestroyBanner();
        Assert.False(bg.activeSelf);
        RollicAds.ShowBanner();
        Assert.True(bg.activeSelf);
        Assert.Equal(200f, Commands.Find("Banner").GetComponent<RectTransform>().sizeDelta.y);
        // The width is changed before the new BannerResizer object is made: a width of 150 gives a
        // height of 120, against 200 for the banner sized at startup.
        RollicAds.BannerWidth = 150f;
        var banner = Scenes.Make("Banner2", null, typeof(RectTransform), typeof(BannerResizer));
        Assert.Equal(120f, banner.GetComponent<RectTransform>().sizeDelta.y);
    }

    [Fact]
    public void HapticToggleFlipsTheSavedSettingAndItsIcon()
    {
        World.Start(0);
        World.Run("frames 5", "press HapticToggle");
        Assert.Equal(0, PlayerPrefs.GetInt(Preferences.Haptic));
        Assert.True(Commands.Find("HapticOffImage").activeSelf);
        World.Run("press HapticToggle");
        Assert.Equal(1, PlayerPrefs.GetInt(Preferences.Haptic));
        Assert.False(Commands.Find("HapticOffImage").activeSelf);
    }
}
