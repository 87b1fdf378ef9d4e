/*
 * Checks the idle-game pieces of scene 2: collecting a money pile, the money and buy-item pop-ups,
 * which item the generator offers next, the looping tutorial hand and the object pool. Tests drive
 * the scene with World.Run, whose call commands name an object, a Type.Method and an argument.
 * They then read components found by name, using reflection for a private field.
 */
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ArcadeIdleTests
{
    static T Get<T>(string name) => Commands.Find(name).GetComponent<T>();

    [Fact]
    public void PickingUpAPileAddsItsAmountAndAnnouncesTheChange()
    {
        World.Start(2);
        int announced = 0, moneyThen = -1;
        // The callback records allMoney at the moment it runs, so the test proves the pile's 120
        // is added before the change is announced, and that it is announced once.
        Level.OnMoneyChanged = () => { announced++; moneyThen = Get<ArcadeIdleMoneyManager>("MoneyManager").allMoney; };
        World.Run("frames 5", "press PickUpPile", "frames 40");
        // Cleared because OnMoneyChanged is static and would otherwise keep counting in later
        // tests.
        Level.OnMoneyChanged = null;
        Assert.Equal(1, announced);
        Assert.Equal(120, moneyThen);
        Assert.False(Get<ArcadeIdlePickableMoneyActivator>("PileArea").activated);
        Assert.Equal(0f, Get<Image>("PileFrame").color.a);
        Assert.False(Commands.Find("PileFrame(Clone)").activeSelf);
    }

    [Fact]
    public void PopUpsShowTheirAmountOrImageSlideAndHide()
    {
        World.Start(2);
        // Of two pop-ups in a row, the text shows the later amount, 300, after 20 frames.
        World.Run("call PopUpManager ArcadeIdlePopUpManager.ActivateMoneyPopUp 250",
            "call PopUpManager ArcadeIdlePopUpManager.ActivateMoneyPopUp 300", "frames 20");
        Assert.Equal("300", Get<TextMeshProUGUI>("MoneyPopUpText").text);
        World.Run("press ShowBuyChair", "frames 20");
        Assert.Equal("ChairSprite", Get<Image>("BuyItemPopUpImage").sprite.name);
        Assert.Equal(Vector2.zero, Get<RectTransform>("BuyItemPopUpPanel").anchoredPosition);
        World.Run("call BuyItemPopUp ArcadeIdlePopUp.MoveOut", "frames 20");
        Assert.Equal(-400f, Get<RectTransform>("BuyItemPopUpPanel").anchoredPosition.y);
        World.Run("call PopUpManager ArcadeIdlePopUpManager.DeactivateBuyItemPopUp");
        Assert.False(Commands.Find("BuyItemPopUp").activeSelf);
    }

    [Fact]
    public void GeneratorPicksTheFirstUnpurchasedItemAndThePriceSetterFindsIt()
    {
        World.Start(2);
        World.Run("frames 2");
        var generator = Get<ArcadeIdleGenerator>("Generator");
        var chair = generator.pickListItem;
        Assert.Equal("Chair", chair.name);
        // Assert.Same on the private item field proves the price setter holds the generator's own
        // Chair object.
        var itemField = typeof(ArcadeIdlePriceSetter).GetField("item", BindingFlags.NonPublic | BindingFlags.Instance);
        Assert.Same(chair, itemField.GetValue(Get<ArcadeIdlePriceSetter>("PriceSetter")));
        Assert.False(chair.CheckItemPurchased());
        World.Run("press BuyChair");
        Assert.True(chair.CheckItemPurchased());
        Assert.Equal(300, chair.spentMoney.Value);
        Assert.Equal("Lamp", generator.Items().First(i => !i.CheckItemPurchased()).name);
    }

    [Fact]
    public void TheTutorialHandLoopsFromTheFirstPointToTheSecondAndBack()
    {
        World.Start(2);
        var hand = Commands.Find("TutorialHand").transform;
        var (a, b) = (Commands.Find("TutorialPointA").transform.position, Commands.Find("TutorialPointB").transform.position);
        float nearB = float.MaxValue;
        // Keeps the hand's closest approach to B across 30 single frames, since a check only at
        // the end would miss the visit; ending within 10 units of A shows it went back.
        for (int i = 0; i < 30; i++)
        {
            World.Run("frames 1");
            nearB = System.Math.Min(nearB, Vector3.Distance(hand.position, b));
        }
        Assert.InRange(nearB, 0f, 10f);
        Assert.InRange(Vector3.Distance(hand.position, a), 0f, 10f);
    }

    [Fact]
    public void PoolHandsOutInactiveObjectsTakesThemBackAndGrowsOnlyWhenExpandable()
    {
        World.Start(2);
        var fixedPool = Get<Pooler>("FixedPool");
        var a = fixedPool.GetObject();
        var b = fixedPool.GetObject();
        Assert.False(a.activeSelf);
        Assert.NotSame(a, b);
        // After two requests the fixed pool has nothing left to give and returns null instead of
        // growing.
        Assert.Null(fixedPool.GetObject());
        a.SetActive(true);
        // Returning an active object deactivates it, and the next request hands out that same
        // object.
        fixedPool.ReturnObject(a);
        Assert.False(a.activeSelf);
        Assert.Same(a, fixedPool.GetObject());
        var growing = Get<Pooler>("GrowingPool");
        growing.GetObject();
        growing.GetObject();
        Assert.NotNull(growing.GetObject());
        Assert.NotNull(growing.GetObject());
    }
}
