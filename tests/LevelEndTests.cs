// The level end screen, the multiplier reward, skipping a level and money earned,
// through scene 0 as the host builds it.
using System.Collections.Generic;
using RollicGames.Advertisements;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelEndTests
{
    static GameObject Find(string name) => Commands.Find(name);
    static string Text(string name) => Find(name).GetComponent<TMP_Text>().text;
    static LevelEndCanvasBehaviour Screen => Find("LevelEndCanvas").GetComponent<LevelEndCanvasBehaviour>();

    /// <summary>
    /// 400 frames outlast the loading bar, so the start screen is up before any test step.
    /// </summary>
    static void Loaded()
    {
        World.Start(0);
        World.Run("frames 400");
    }

    [Fact]
    public void WinningShowsSkipThenTheSuccessScreenWithCoinsConfettiExitAndDance()
    {
        Loaded();
        // Skip only appears once a level has been played for a while; 900 frames of play bring it.
        Assert.False(Find("SkipButton").activeSelf);
        Assert.False(Find("EarnedCoins").activeInHierarchy);
        World.Run("press StartButton", "frames 900");
        Assert.True(Find("SkipButton").activeInHierarchy);

        World.Run("press SkipButton");
        // Row of 35 at level index 0: (10 points + 50 level coins) * 2.
        Assert.Equal("120", Text("EarnedCoins"));
        // The x3 label is always three times the earned coins: 120 * 3 = 360.
        Assert.Equal("360", Text("Claimx3Coins"));
        Assert.True(Find("Claimx3").activeSelf);
        Assert.All(new[] { "Confetti0", "Confetti1", "Confetti2", "EXIT_CONFETTI0", "EXIT_CONFETTI1" },
            n => Assert.True(Find(n).GetComponent<ParticleSystem>().isPlaying));
        // Confetti2 bursts 0.3 seconds after the others start.
        Assert.Equal(0.3f, Find("Confetti2").GetComponent<ParticleSystem>().emission.GetBurst(0).time, 3);
        Assert.Equal("Danceboys", Find("PlayerVisual").GetComponent<Animator>().LastTrigger);
        Assert.Equal("Danceboys", Find("Member1").GetComponent<Animator>().LastTrigger);
        // Next stays hidden until the exit door has opened.
        Assert.False(Find("NextButton").activeSelf);

        // After 200 frames the door leaf has turned to 90 degrees, and only then does Next show.
        World.Run("frames 200");
        Assert.Equal(90f, Find("ExitDoorLeaf").transform.localEulerAngles.y, 1);
        Assert.True(Find("NextButton").activeSelf);
        // Each exit confetti child keeps its own colour, made transparent.
        Assert.Equal(new Color(0, 1, 0.5f, 0), Find("EXIT_CONFETTI0").GetComponent<ParticleSystem>().startColor);
        Assert.Equal(new Color(1, 0, 0.5f, 0), Find("EXIT_CONFETTI1").GetComponent<ParticleSystem>().startColor);
    }

    /// <summary>
    /// Row size steps the multiplier on (10 + 50) coins: 29 gives 60, 30 gives 120, 39 gives 180
    /// and 42 gives 240. A global ratio of 20 makes 120 into 1440, while 15 leaves it at 120. On a
    /// super level, life zone 20 gives 320 and zone 12 gives 240.
    /// </summary>
    [Theory]
    [InlineData(29, 0, false, 0, "60")]
    [InlineData(30, 0, false, 0, "120")]
    [InlineData(39, 0, false, 0, "180")]
    [InlineData(42, 0, false, 0, "240")]
    [InlineData(35, 20, false, 0, "1440")]
    [InlineData(35, 15, false, 0, "120")]
    [InlineData(35, 0, true, 20, "320")]
    [InlineData(35, 0, true, 12, "240")]
    public void CoinsFollowRowSizeGlobalRatioSuperLevelAndLifeZone(int row, int global, bool super, int zone, string earned)
    {
        Loaded();
        PlayerController.ins.playersInRunningRow = row;
        var level = Scenes.gameManager.currentLevel;
        level.globalLevelRatio = global;
        level.isSuperLevel = super;
        Scenes.gameManager.playerCurrentLevel.CurrentLifeZone.Value = zone;
        Screen.ShowSuccess();
        Assert.Equal(earned, Text("EarnedCoins"));
        Assert.Equal((int.Parse(earned) * 3).ToString(), Text("Claimx3Coins"));
    }

    [Fact]
    public void TheEnergyTutorialLeavesTheCoinLabels()
    {
        Loaded();
        // With the energy tutorial on, ShowSuccess never writes the coin labels, so they stay
        // empty.
        Scenes.gameManager.entryEnergyTutorial = true;
        Screen.ShowSuccess();
        Assert.Equal("", Text("EarnedCoins"));
    }

    [Fact]
    public void TheProgressBarCountsUpFromTheOldValueAndShowsUnlocked()
    {
        Loaded();
        var bar = Find("RoomProgress").GetComponent<LevelEndProgressBar>();
        var fill = Find("RoomProgressFill").GetComponent<Image>();
        // The percent sign leads the number, and the fill is the percent over 100.
        bar.ResetPercentage(40);
        World.Run("frames 70");
        Assert.Equal("%40", Text("RoomPercentage"));
        Assert.Equal(0.4f, fill.fillAmount, 3);

        var done = false;
        // The bar counts from the old 40 to 80 over about 70 frames. At 30 frames the fill, the
        // label and the shine's x all sit strictly between the two ends, and the callback runs
        // only once the count is done.
        bar.UpdatePercentage(0.8f, () => done = true);
        World.Run("frames 30");
        Assert.InRange(fill.fillAmount, 0.41f, 0.79f);
        Assert.InRange(int.Parse(Text("RoomPercentage").Substring(1)), 41, 79);
        Assert.InRange(Find("RoomProgressShine").transform.localPosition.x, 159f, 325f);
        World.Run("frames 40");
        Assert.Equal("%80", Text("RoomPercentage"));
        Assert.True(done);

        // Unlocked swaps the percent label for the unlocked badge.
        bar.Unlocked();
        Assert.True(Find("RoomUnlocked").activeSelf);
        Assert.False(Find("RoomPercentage").activeSelf);
    }

    [Fact]
    public void ARoomItemShowsAtItsSlotAndMovesWithItsParameters()
    {
        Loaded();
        Screen.ShowSuccess();
        // The lamp is parented to its slot, and its shadow effect to the lamp.
        World.Run("press ShowLampButton");
        var item = Find("LampItem(Clone)").transform;
        Assert.Equal(Find("LampSlot").transform, item.parent);
        Assert.Equal(item, Find("ShadowEffect(Clone)").transform.parent);
        var room = item.GetComponent<RoomItem>();

        // Selected lifts the item to y -1.7 and scale 1.5, child 1 to scale 2, child 0 to y 0.5,
        // and the first room effect to y 1. Reset brings y back to 0.
        room.Selected();
        World.Run("frames 20");
        Assert.Equal(-1.7f, item.position.y, 3);
        Assert.Equal(1.5f, item.localScale.x, 3);
        Assert.Equal(2f, item.GetChild(1).localScale.x, 3);
        Assert.Equal(0.5f, item.GetChild(0).localPosition.y, 3);
        Assert.Equal(1f, LevelEndManager.ins.roomEffects[0].transform.localPosition.y, 3);

        room.Reset();
        World.Run("frames 20");
        Assert.Equal(0f, item.position.y, 3);
        Assert.Equal(0f, item.GetChild(0).localPosition.y, 3);

        // Appear grows the item from small to 1.5, still below 1.4 at 10 frames.
        room.Appear();
        World.Run("frames 10");
        Assert.InRange(item.localScale.x, 0f, 1.4f);
        World.Run("frames 30");
        Assert.Equal(1.5f, item.localScale.x, 3);

        // Deselected hides the item and drops it to y -3.
        room.Deselected();
        World.Run("frames 20");
        Assert.False(item.gameObject.activeSelf);
        Assert.Equal(-3f, item.position.y, 3);
    }

    [Fact]
    public void StoppingThePinPaysTheLevelCoinsTimesTheSlotUnderIt()
    {
        Loaded();
        Screen.ShowSuccess();
        var pin = Find("Pin").transform;
        // After 46 frames the pin is near the middle, over the x5 slot: 50 level coins * 5 = 250.
        World.Run("frames 46");
        Assert.InRange(pin.localPosition.x, -20f, 20f);
        var total = Scenes.totalMoney.Value;
        RollicAds.SetRewardedAnswer(RLRewardedAdResult.Success);
        // With the rewarded ad answered Success, the claim adds 250 to both the total and the
        // flying money. SetAmountText(5) shows 5 * 50 = 250.
        World.Run("press ClaimButton", "frames 10", "call ClaimAmount ClaimMoneyAmountSetter.SetAmountText 5");
        Assert.Equal(" x250", Text("RewardAmount"));
        Assert.Equal(total + 250, Scenes.totalMoney.Value);
        Assert.Equal(total + 250, GeneralValues.currentFlyingMoney);
        Assert.Equal("250", Find("ClaimAmount").GetComponent<Text>().text);
        // Claiming leaves the pin where it stopped.
        Assert.InRange(pin.localPosition.x, -20f, 20f);
    }

    [Theory]
    [InlineData(-110f, 3)]
    [InlineData(30f, 5)]
    [InlineData(160f, 2)]
    public void ThePinPicksTheNearestSlot(float x, int multiplier)
    {
        Loaded();
        Screen.ShowSuccess();
        World.Run("frames 1");
        var pin = Find("Pin").GetComponent<SliderPinMove>();
        pin.transform.localPosition = new Vector3(x, 0, 0);
        pin.StopPin();
        Assert.Equal(multiplier, pin.GetMultiplier());
        Assert.Equal(" x" + 50 * multiplier, Text("RewardAmount"));
    }

    [Fact]
    public void TheSkipCountdownShowsTenDownToOneThenHidesAndSkippingCountsTheLevel()
    {
        Loaded();
        var counter = Find("SkipCounter").GetComponent<TMP_Text>();
        // Loading takes five seconds and is half done at 150 frames, so 60 frames make a second.
        // 620 frames just outlast the ten-second countdown.
        World.Run("call SkipCountdown SkipCountdown.StartTimer");
        Assert.Equal("10", counter.text);
        var shown = new HashSet<string>();
        for (var i = 0; i < 620; i++)
        {
            World.Run("frames 1");
            // Only text shown while the counter is enabled counts, so the final "1" is set but
            // never seen.
            if (counter.enabled) shown.Add(counter.text);
        }
        Assert.Equal(new HashSet<string> { "10", "9", "8", "7", "6", "5", "4", "3", "2" }, shown);
        Assert.Equal("1", counter.text);
        Assert.False(counter.enabled);
        Assert.False(Find("SkipCountdown").GetComponent<Image>().enabled);
        Assert.False(Find("SkipVideoIcon").activeSelf);

        int level = LevelManager.Instance.level;
        var skipped = GeneralValues.currentSkippedLevel;
        var raised = false;
        // The listener reads IsIgnored at the moment the level changes, so a skipped level is
        // flagged as ignored before listeners run.
        System.Action<object> listener = _ => raised = Scenes.levelManager.IsIgnored;
        GeneralEvents.OnLevelChanged.Listeners += listener;
        RollicAds.SetRewardedAnswer(RLRewardedAdResult.Success);
        World.Run("press SkipLevelRw");
        GeneralEvents.OnLevelChanged.Listeners -= listener;
        Assert.True(raised);
        Assert.Equal(skipped + 1, GeneralValues.currentSkippedLevel);
        // A skip moves both the live level and the saved "level" pref on by one.
        Assert.Equal((level + 1, level + 1), (LevelManager.Instance.level.Value, PlayerPrefs.GetInt("level")));
        World.Run("frames 400");
        // Level n from 1 up loads prefab (n - 1) % 2, so level + 1 loads level % 2.
        Assert.Equal((level % 2).ToString(), LevelManager.Instance.createdLevel.name);
    }

    [Fact]
    public void EarnedMoneyCountsUpOverASecondThenIsSavedAndAnnounced()
    {
        Loaded();
        // The earning is 50, counted from 100 to 150 over 60 frames. The total is saved and
        // announced only when the count ends, and the announcement carries the final 150.
        Scenes.totalMoney.Value = 100;
        var announced = -1;
        System.Action<object> listener = o => announced = (int)o;
        GeneralEvents.OnMoneyDoneAnimated.Listeners += listener;
        Screen.ShowSuccess();
        World.Run("press CollectButton", "frames 29");
        Assert.InRange(Scenes.totalMoney.Value, 101, 149);
        Assert.False(PlayerPrefs.HasKey(MoneyEarnListener.HASH_TOTAL_MONEY.ToString()));
        World.Run("frames 31");
        GeneralEvents.OnMoneyDoneAnimated.Listeners -= listener;
        Assert.Equal(150, Scenes.totalMoney.Value);
        Assert.Equal(150, PlayerPrefs.GetInt(MoneyEarnListener.HASH_TOTAL_MONEY.ToString()));
        Assert.Equal(150, announced);

        // A second earning within the count finishes the first and adds to its total.
        World.Run("press CollectButton", "frames 20", "press CollectButton", "frames 61");
        Assert.Equal(250, Scenes.totalMoney.Value);
        Assert.Equal(250, PlayerPrefs.GetInt(MoneyEarnListener.HASH_TOTAL_MONEY.ToString()));
    }
}
