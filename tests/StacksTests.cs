// Money stacks in the hands and doors, through scene 0 as the host builds it.
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Most tests start with the level running through Started. The others call World.Start and run
/// only two frames, then call GameManager directly.
/// </summary>
public class StacksTests
{
    static GameManager Gm => GameManager.Instance;
    static GameObject Find(string name) => Commands.Find(name);
    static string Text(string name) => Find(name).GetComponent<TMP_Text>().text;

    /// <summary>
    /// Pressing StartButton after the 400 settling frames, then running 30 frames, leaves exactly
    /// one stack in each hand list, which the tests read through leftS and rightS.
    /// </summary>
    static void Started()
    {
        World.Start(0);
        World.Run("frames 400", "press StartButton", "frames 30");
    }

    [Fact]
    public void HandsHoldStacksFollowSwipesTapAndBank()
    {
        Started();
        var held = Assert.Single(Gm.leftS);
        var s = Assert.Single(Gm.rightS);
        // The right stack hangs from rightHand, within 0.2 of the shoot position, and carries the
        // right character's playerChar.
        Assert.Equal(Gm.rightHand, s.transform.parent);
        Assert.True(Vector3.Distance(s.transform.position, Gm.rightCharacter.shootPosition.position) < 0.2f);
        Assert.Equal(Gm.rightCharacter.playerChar, s.playerChar);

        int taps = 0;
        Gm.OnStackEvent += (o, e) => taps++;
        // A single tap at screen point (540, 900), plus one frame, raises OnStackEvent once.
        World.Run("touch 540 900", "release", "frames 1");
        Assert.Equal(1, taps);
        var money = s.transform.GetChild(0).GetComponent<Stack>();
        money.OnAppear();
        // Dragging from x = 100 to x = 900 is a rightward swipe. The stack records Right while its
        // character records Left, and the money is moved under s at local scale 100.
        World.Run("touch 100 900", "move 900 900", "release");
        Assert.Equal((SwipeDirection.Right, SwipeDirection.Left), (money.swipeDirection, money.playerChar.swipeDirection));
        Assert.Equal((s.transform, Vector3.one * 100), (money.transform.parent, money.transform.localScale));
        Assert.True(Vector3.Distance(s.transform.position, money.transform.position) < 0.01f);
        Assert.True(taps >= 3);
        // filed counts how often s appears in the shared list; hiding and showing the money again
        // must leave that count unchanged.
        int filed = StackHandler.rightHandStackList.Count(x => x == s);
        money.OnHide();
        money.OnAppear();
        Assert.Equal(filed, StackHandler.rightHandStackList.Count(x => x == s));
        // Once both hands are cleared, a swipe raises no event, and the left stack is gone from
        // rightHandStackList, which holds both hands' stacks.
        Gm.DestroyStacksOnHand(0, 0);
        taps = 0;
        World.Run("touch 100 900", "move 900 900", "release");
        Assert.Equal(0, taps);
        Assert.DoesNotContain(StackHandler.rightHandStackList, x => ReferenceEquals(x, held));

        var coin = Find("Coin");
        // The call command runs TransferToBank on Coin. At 17 frames the coin has its collider on
        // and has reached z = 10; ten frames later it is at y = -10.
        World.Run("call GameManager GameManager.TransferToBank Coin", "frames 17");
        Assert.True(coin.GetComponent<Collider>().enabled);
        Assert.Equal(10f, coin.transform.position.z, 2);
        World.Run("frames 10");
        Assert.Equal(-10f, coin.transform.position.y, 2);
    }

    [Fact]
    public void StackCountsPerHand()
    {
        World.Start(0);
        World.Run("frames 2");
        Gm.CreateStackEfficient(3, 2);
        Assert.Equal((3, 2), (Gm.leftS.Count, Gm.rightS.Count));
        // Stacks from both hands go into the one rightHandStackList, each exactly once.
        foreach (var s in Gm.leftS.Concat(Gm.rightS)) Assert.Single(StackHandler.rightHandStackList, x => x == s);
        // A second call while stacks are already held leaves the counts at (3, 2).
        Gm.CreateStackEfficient(0, 4);
        Assert.Equal((3, 2), (Gm.leftS.Count, Gm.rightS.Count));
        // After one start-count purchase, rearranging the right hand brings both hands to 4, and
        // BuyCount records the single purchase.
        Gm.IncreaseStartStackCount();
        Gm.ReArrangeStacks(PlayerChar.RightPlayerChar);
        Assert.Equal((4, 4), (Gm.leftS.Count, Gm.rightS.Count));
        Assert.Equal(1, Gm.BuyCount);
        Gm.DestroyStacksOnHand(0, 0);
        Gm.ReArrangeStacks(PlayerChar.LeftPlayerChar);
        Assert.Empty(Gm.leftS);
        // Destroyed child objects leave the hands only after a frame ends, so the child count is
        // checked after one frame.
        World.Run("frames 1");
        Assert.Equal(0, Gm.leftHand.childCount + Gm.rightHand.childCount);
    }

    [Fact]
    public void ASkinChangeClearsTheHandsLists()
    {
        Started();
        int taps = 0;
        Gm.OnStackEvent += (o, e) => taps++;
        // The skin button empties both hand lists, and a tap with empty hands raises no event.
        World.Run("press SkinButton", "touch 540 900", "release");
        Assert.Equal((0, 0, 0), (Gm.leftS.Count, Gm.rightS.Count, taps));
        Gm.CreateStackEfficient(1, 1);
        Gm.SetMoneySkin(MoneySkin.Skin2);
        World.Run("touch 540 900", "release");
        Assert.Equal((0, 0, 0), (Gm.leftS.Count, Gm.rightS.Count, taps));
    }

    [Fact]
    public void CreateStacksClampsTheLevelAndGivesEachHandOne()
    {
        World.Start(0);
        World.Run("frames 2");
        // Three calls leave leftlist and rightlist at 2 each, not 3, so the level stops at 2.
        for (int i = 0; i < 3; i++) Gm.CreateStacks(0, 0, false);
        Assert.Equal((2, 2), (Gm.leftlist, Gm.rightlist));
        Gm.CreateStacks(0, 0, true);
        // After 20 frames each hand holds one StackLevel2 clone at scale one, and leftHand has a
        // single child.
        World.Run("frames 20");
        foreach (var s in Gm.leftS.Concat(Gm.rightS))
        {
            Assert.Equal("StackLevel2(Clone)", s.name);
            Assert.Equal(Vector3.one, s.transform.localScale);
        }
        Assert.Equal((1, 1), (Gm.leftS.Count, Gm.rightS.Count));
        Assert.Equal(1, Gm.leftHand.childCount);
    }

    [Fact]
    public void FoodUpgradesEachStackOnceFromAllThreeFoods()
    {
        World.Start(0);
        World.Run("frames 2");
        // Forty stacks are created so that all three food kinds are expected to turn up among them
        // after two presses.
        Gm.CreateStackEfficient(20, 20);
        World.Run("press FoodButton", "press FoodButton");
        // Each stack must have exactly two children, with the food at index 1.
        var foods = Gm.leftS.Concat(Gm.rightS).Select(s => { Assert.Equal(2, s.transform.childCount); return s.transform.GetChild(1).name; });
        Assert.Equal(new[] { "Burger(Clone)", "Donut(Clone)", "Pizza(Clone)" }, foods.Distinct().OrderBy(n => n));
    }

    [Fact]
    public void StackFollowsSwipesInOneDirectionAndPulses()
    {
        Started();
        var s = Gm.leftS[0].transform.GetChild(0).GetComponent<Stack>();
        int events = 0;
        Gm.OnStackEvent += (o, e) => events++;
        s.ActOnSwipe((int)SwipeDirection.Left);
        Assert.Equal((SwipeDirection.Left, SwipeDirection.Right), (s.swipeDirection, s.playerChar.swipeDirection));
        // An opposite swipe after Left leaves swipeDirection at Left, and the event count is 1
        // after these two swipes.
        s.ActOnSwipe((int)SwipeDirection.Right);
        Assert.Equal((SwipeDirection.Left, 1), (s.swipeDirection, events));
        s.ActOnSwipe((int)SwipeDirection.Left);
        Assert.Equal(2, events);

        var scale = s.transform.localScale;
        // Thirty frames into the pulse the stack is near 0.9 of its scale, and 31 frames later it
        // is back to exactly the starting scale.
        s.ScaleOnStack(0);
        World.Run("frames 30");
        Assert.Equal(scale.x * 0.9f, s.transform.localScale.x, 1.5f);
        World.Run("frames 31");
        Assert.Equal(scale, s.transform.localScale);
    }

    [Fact]
    public void DoorsShowTheirLabelsAndTheActiveEnvironmentsIcons()
    {
        World.Start(0);
        World.Run("frames 400");
        // Each door text or icon must be active and show its label; the minus door uses text, and
        // its icon stays hidden.
        var labels = new[] { ("MinusDoorText", "-3"), ("DivideDoorText", "/2"), ("MultiDoorText", "x2"), ("PercentDoorText", "%50"),
            ("GambleDoorIcon", "?"), ("ShieldDoorIcon", "-5%"), ("LotteryDoorIcon", "10"), ("BigDoorText", "+30") };
        foreach (var (name, text) in labels)
        {
            Assert.Equal(text, Text(name));
            Assert.True(Find(name).activeSelf);
        }
        Assert.False(Find("MinusDoorIcon").activeSelf);
        Assert.Equal("SkyscrapperGamble", Find("GambleDoorImage").GetComponent<Image>().sprite.name);
        Assert.Equal("SkyscrapperShield", Find("ShieldDoorImage").GetComponent<Image>().sprite.name);
        var big = Find("BigDoor").transform;
        float x = big.position.x;
        World.Run("frames 20");
        // The big door moves along x within 20 frames.
        Assert.NotEqual(x, big.position.x);
    }

    // A value 4 to 8 plain door turns gold about half the time: a multiplier 1 to 3 further from zero.
    [Fact]
    public void GoldDoorRule()
    {
        World.Start(0);
        World.Run("frames 2");
        int gold = 0;
        for (int i = 0; i < 60; i++)
        {
            // Each door is built from scratch, and Scenes.Set fills its text and image fields, so
            // one frame later its own setup decides whether it turns gold.
            var go = new GameObject("Door" + i, typeof(BoxCollider), typeof(DoorScript));
            var door = go.GetComponent<DoorScript>();
            foreach (var f in new[] { "doorText", "valueText" }) Scenes.Set(door, f, Scenes.Make<TextMeshProUGUI>(f, go.transform));
            Scenes.Set(door, "image", go.AddComponent<Image>());
            // Even i gives plus values and odd i gives minus values, with magnitude 4 + i % 5, so
            // i = 4 gives +8 and i = 7 gives -6.
            int value = i % 2 == 0 ? 4 + i % 5 : -(4 + i % 5);
            door.doorType = value > 0 ? DoorType.Plus : DoorType.Minus;
            door.value = value;
            World.Run("frames 1");
            // The door's first non-empty text, including inactive children, is what it shows.
            var text = door.GetComponentsInChildren<TMP_Text>(true).Select(t => t.text).First(t => t != "");
            if (!door.goldDoor)
            {
                Assert.Equal(value > 0 ? "+" + value : value.ToString(), text);
                continue;
            }
            gold++;
            Assert.Equal(DoorType.Multi, door.doorType);
            // A gold door becomes Multi and its magnitude grows by 1 to 3, so -6 can become -8 and
            // show "-8".
            Assert.InRange(Mathf.Abs(door.value) - Mathf.Abs(value), 1, 3);
            Assert.Equal((door.value > 0 ? "+" : "-") + Mathf.Abs(door.value), text);
        }
        // Gold is expected about half of the 60 times, and 15 to 45 leaves room for chance.
        Assert.InRange(gold, 15, 45);
    }

    [Fact]
    public void DraggableThroughADoorSwapsTheCarriedStacks()
    {
        Started();
        var old = Gm.leftS[0];
        var plus = Find("PlusDoor").GetComponent<DoorScript>();
        // After 120 frames the stacks have passed PlusDoor. Its collider is off, each hand holds
        // plus.value stacks, and the first stack has been destroyed, so it compares equal to null.
        World.Run("frames 120");
        Assert.False(plus.GetComponent<Collider>().enabled);
        Assert.Equal((plus.value, plus.value), (Gm.leftS.Count, Gm.rightS.Count));
        Assert.True(old == null);

        var draggable = Scenes.holder.GetComponent<Collider>();
        // The holder's collider is sent into GambleDoor by hand; the left count stays at
        // plus.value, and MinusDoor then empties both hands.
        Find("GambleDoor").SendMessage("OnTriggerEnter", draggable);
        Assert.Equal(plus.value, Gm.leftS.Count);
        Find("MinusDoor").SendMessage("OnTriggerEnter", draggable);
        Assert.Empty(Gm.leftS);
        Assert.Empty(Gm.rightS);
    }
}
