// The shop and upgrades, through scene 0 as the host builds it.
using System.Linq;
using RollicGames.Advertisements;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test begins with World.Start, which resets the engine, deletes PlayerPrefs and the test
/// data folder, and loads scene 0 again, so unlocks and money from one test never reach the next.
/// </summary>
public class ShopTests
{
    static GameObject Find(string name) => Commands.Find(name);
    /// <summary>
    /// Text reads the TMP_Text component's text, so every name passed here must be a text object in
    /// the scene, not a button or image.
    /// </summary>
    static string Text(string name) => Find(name).GetComponent<TMP_Text>().text;
    /// <summary>
    /// Looked up again on each use, so it always returns the ShopManager of the scene that is
    /// loaded now.
    /// </summary>
    static ShopManager Shop => Find("ShopCanvas").GetComponent<ShopManager>();

    /// <summary>
    /// The money is set after the 400 settling frames and before the shop opens, so the open shop
    /// shows this balance, as the first test checks with "150".
    /// </summary>
    static void ShopOpen(int money)
    {
        World.Start(0);
        World.Run("frames 400");
        Scenes.totalMoney.Value = money;
        World.Run("press ShopButton");
    }

    [Fact]
    public void TheShopOpensSwitchesTabsAndUnlocksWithEnoughCoinsOrAReward()
    {
        ShopOpen(150);
        Assert.Equal("CHARACTERS", Text("ShopTitle"));
        Assert.Equal("150", Text("ShopMoney"));
        Assert.True(Find("Character0Selected").activeSelf);
        Assert.True(Find("Character1Lock").activeSelf);

        World.Run("press MoneyTab");
        Assert.Equal("MONEY", Text("ShopTitle"));
        Assert.True(Find("MoneyGrid").activeSelf);
        Assert.False(Find("CharactersGrid").activeSelf);
        World.Run("press CharactersTab");
        Assert.Equal("CHARACTERS", Text("ShopTitle"));

        World.Run("press Character2");
        Assert.True(Find("Character2Selected").activeSelf);
        // With 150 coins Character2 is still locked after this press, while Character1 unlocks
        // with the same balance below; the test depends on that difference.
        World.Run("press UnlockButton");
        Assert.True(Scenes.coupleItems[2].isLocked);

        // The 40 frames let the unlock result show, so the check on UnlockedItemImage sees the
        // Character1 sprite, and the unlock is also saved as PlayerPrefs key Character1 = 1.
        World.Run("press Character1", "press UnlockButton", "frames 40");
        Assert.False(Scenes.coupleItems[1].isLocked);
        Assert.False(Find("Character1Lock").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Character1"));
        Assert.Equal("Character1", Find("UnlockedItemImage").GetComponent<Image>().sprite.name);

        // This first rewarded press comes before any rewarded answer is set, and Character2 stays
        // locked.
        World.Run("press Character2", "press UnlockRwButton");
        Assert.True(Scenes.coupleItems[2].isLocked);
        // Once the answer is Success, the next rewarded request unlocks the item and leaves the
        // 150 balance unchanged.
        RollicAds.SetRewardedAnswer(RLRewardedAdResult.Success);
        World.Run("press UnlockRwButton");
        Assert.False(Scenes.coupleItems[2].isLocked);
        Assert.Equal(150, Scenes.totalMoney.Value);
        // Every character unlocked: its tab hides and the shop falls back to money.
        Assert.False(Find("CharactersTab").activeSelf);
        Assert.Equal("MONEY", Text("ShopTitle"));
    }

    [Fact]
    public void ClosingOffersOneLockedItemFromTheThirdSessionAndTheOfferedItemUnlocks()
    {
        ShopOpen(0);
        Scenes.moneyItems[1].unlocked.Value = Scenes.moneyItems[2].unlocked.Value = true;
        // At session count 2, closing the shop shows no offer and marks no couple item as offered.
        Scenes.sessionCount.Value = 2;
        World.Run("press CloseShopButton");
        Assert.False(Find("OfferPanel").activeSelf);
        Assert.DoesNotContain(Scenes.coupleItems, i => i.isOffered);

        // Couple or money is drawn at random, and only a couple item is left to offer.
        Scenes.sessionCount.Value = 3;
        // The draw can pick money and show nothing, so the loop reopens and closes the shop up to
        // 20 times and stops as soon as the panel appears; if it never appears, the assert below
        // fails.
        for (var i = 0; i < 20 && !Find("OfferPanel").activeSelf; i++)
            World.Run("press ShopButton", "press CloseShopButton");
        Assert.True(Find("OfferPanel").activeSelf);
        var offered = Scenes.coupleItems.Single(i => i.isOffered);
        Assert.True(offered.isLocked);
        Assert.Equal(offered.name, Text("OfferTitle"));

        // Opening and closing the shop again while an offer is pending does not add a second
        // offered item.
        World.Run("press ShopButton", "press CloseShopButton");
        Assert.Single(Scenes.coupleItems, i => i.isOffered);

        World.Run("press GetItButton");
        // After GetItButton the test selects the offered item by its index in coupleItems and
        // switches tab, and only then checks that it is unlocked and no longer offered.
        Shop.SetActiveCoupleIndex(System.Array.IndexOf(Scenes.coupleItems, offered));
        World.Run("press CharactersTab");
        Assert.False(offered.isLocked);
        Assert.False(offered.isOffered);
    }

    [Fact]
    public void UpgradesShowSavedPricesPulseThenChargeAndRewardedButtonsFollowMoney()
    {
        World.Start(0);
        World.Run("frames 400");
        // These are the starting values the shop loads: speed at Level 2 costing 50, income at
        // Level 1 costing 0.
        Assert.Equal("Level 2", Text("SpeedUpgradeLevel"));
        Assert.Equal("50", Text("SpeedUpgradePrice"));
        Assert.Equal("Level 1", Text("IncomeUpgradeLevel"));
        Assert.Equal("0", Text("IncomeUpgradePrice"));

        Scenes.totalMoney.Value = 120;
        // Ten frames in, the button is still in its pulse. The level text now has a trailing space
        // ("Level 3 "), and the shown price has moved to 100.
        World.Run("press SpeedUpgrade", "frames 10");
        Assert.True(Find("SpeedUpgrade").transform.localScale.x > 1.05f);
        Assert.Equal("Level 3 ", Text("SpeedUpgradeLevel"));
        Assert.Equal("100", Text("SpeedUpgradePrice"));
        World.Run("frames 40");
        Assert.Equal(1f, Find("SpeedUpgrade").transform.localScale.x, 3);
        // The price shown when pressed is paid: 120 - 50.
        Assert.Equal(70, Scenes.totalMoney.Value);
        // The static speedPrice still holds the 50 that was paid, not the 100 now on the label.
        Assert.Equal(50, ShopManager.speedPrice);
        Assert.True(Find("SpeedUpgradeRw").GetComponent<Button>().interactable);
        Assert.False(Find("IncomeUpgradeRw").GetComponent<Button>().interactable);

        RollicAds.SetRewardedAnswer(RLRewardedAdResult.Success);
        // With a Success answer, the rewarded speed button moves the upgrade from Level 3 to Level
        // 5, and the price from 100 to 200.
        World.Run("press SpeedUpgradeRw");
        Assert.Equal("Level 5 ", Text("SpeedUpgradeLevel"));
        Assert.Equal("200", Text("SpeedUpgradePrice"));
    }

    [Fact]
    public void TheRewardedButtonTurnsOnWithItsShakingIconAndOffStill()
    {
        World.Start(0);
        World.Run("frames 400");
        // With this flag set, two EnableRewardedButton calls raise OnFirstVideoIconReady only
        // once.
        GeneralValues.firstTimeUpgradeIcon = true;
        var firsts = 0;
        System.Action<object> listener = _ => firsts++;
        GeneralEvents.OnFirstVideoIconReady.Listeners += listener;
        var rw = Find("SpeedUpgradeRw").GetComponent<UpgradeButtonRw>();
        var icon = Find("SpeedUpgradeVideoIcon").transform;
        rw.EnableRewardedButton();
        rw.EnableRewardedButton();
        // The listener is removed before the asserts so it does not stay on the static event.
        GeneralEvents.OnFirstVideoIconReady.Listeners -= listener;
        Assert.Equal(1, firsts);
        Assert.True(rw.GetComponent<ButtonClickRw>().enabled);
        Assert.False(Find("SpeedUpgradeFree").activeSelf);
        Assert.Equal("VideoButton", rw.GetComponent<Image>().sprite.name);
        World.Run("frames 6");
        Assert.True(icon.localScale.x > 1.05f);

        // After disabling, six frames are enough for the icon to be back at exactly scale one.
        rw.DisableRewardedButton();
        World.Run("frames 6");
        Assert.Equal(Vector3.one, icon.localScale);
        Assert.False(rw.GetComponent<ButtonClickRw>().enabled);
        Assert.False(rw.rewardedButton.interactable);
        Assert.True(Find("SpeedUpgradeFree").activeSelf);
        Assert.Equal("DisabledButton", rw.GetComponent<Image>().sprite.name);
    }
}
