// Scene 0's level end, rewards, shop and upgrades: the start screen's upgrade buttons and shop button,
// the shop (three characters and three money skins, item 0 of each unlocked) with its offer panel, the
// level-end screen with the reward slider (slots x2 x3 x5 x3 x2), the skip button and countdown, the
// level's crowd, exit and player visual, one level-end room item (Lamp) and the money-earned listener.
// The rewarded buttons (x3 claim, skip level, unlock, upgrades) give their reward only after a shown ad.
using TMPro;
using UnityCommon.Variables;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// These are filled once by LevelEndAssets and are public, so other code reads the same shop
    /// items; null means they are not built yet or were cleared by a reset.
    /// </summary>
    public static ShopItem[] coupleItems, moneyItems;
    /// <summary>
    /// The upgrade levels and the life-zone counter are shared between the start screen and the
    /// player data built later.
    /// </summary>
    static IntVariable speedLevel, incomeLevel, lifeZone;
    /// <summary>
    /// The lamp asset is set up with the other assets and gets its prefab in BuildLevelEndScreen.
    /// </summary>
    static LevelEndRoomItem lamp;

    static void LevelEndAssets()
    {
        // The guard makes later builds reuse the assets until a reset clears coupleItems.
        if (coupleItems != null) return;
        // Unsubscribing first keeps a single handler: after each reset the guard lets this run
        // again, and without the -= every rebuild would add another subscription.
        Engine.Resetting -= ForgetLevelEndAssets;
        Engine.Resetting += ForgetLevelEndAssets;
        coupleItems = new[] { ShopAsset("Character0"), ShopAsset("Character1"), ShopAsset("Character2") };
        moneyItems = new[] { ShopAsset("Money0"), ShopAsset("Money1"), ShopAsset("Money2") };
        // Only item 0 of each kind starts unlocked; items 1 and 2 keep whatever their own unlocked
        // assets hold.
        coupleItems[0].unlocked.Value = moneyItems[0].unlocked.Value = true;
        speedLevel = Asset<IntVariable>("SpeedLevel");
        // Speed starts at level 2 and income at level 1.
        speedLevel.Value = 2;
        incomeLevel = Asset<IntVariable>("IncomeLevel");
        incomeLevel.Value = 1;
        lifeZone = Asset<IntVariable>("LifeZone");
        lamp = Asset<LevelEndRoomItem>("Lamp");
        lamp.itemTitle = "Lamp";
        lamp.placed = Asset<BoolVariable>("LampSlot");
        lamp.activeItemIndex = Asset<IntVariable>("LampIndex");
        // The key pairs the lamp's title, the same "Lamp" string set above, with 0.
        LevelConstants.RoomItemParameters[("Lamp", 0)] = new RoomItemParameter { Scale = 1.5f, ShadowScale = 2, VFXLocation = 1, VerticalLocation = 0.5f };
    }

    /// <summary>
    /// Clearing only coupleItems is enough: it is the field the guard tests, so the next call
    /// rebuilds every asset.
    /// </summary>
    static void ForgetLevelEndAssets() => coupleItems = null;

    /// <summary>
    /// "Character0" gets "Character0Unlocked" and the sprites "Character0", "Character0Button" and
    /// "Character0Closed".
    /// </summary>
    static ShopItem ShopAsset(string name)
    {
        var item = Asset<ShopItem>(name);
        item.unlocked = Asset<BoolVariable>(name + "Unlocked");
        item.itemSprite = Art(name);
        item.itemButtonSprite = Art(name + "Button");
        item.itemButtonClosedSprite = Art(name + "Closed");
        return item;
    }

    static partial void BuildLevelEnd()
    {
        // Order matters: the assets must exist before the shop and upgrade buttons read them, and
        // the shop must exist before the start screen, which holds it.
        LevelEndAssets();
        var shop = BuildShop();
        BuildStartScreen(shop);
        BuildLevelEndScreen();
        // The money-earned listener gets the same totalMoney as the player data and the start
        // screen.
        Set(Make<MoneyEarnListener>("MoneyEarnListener"), "totalMoney", totalMoney);
    }

    static ShopManager BuildShop()
    {
        var data = Make<PlayerDataManager>("PlayerData");
        Set(data, "money", totalMoney);
        // The six items are given couples first, then money skins.
        Set(data, "shopItems", new[] { coupleItems[0], coupleItems[1], coupleItems[2], moneyItems[0], moneyItems[1], moneyItems[2] });

        var offer = Ui("OfferPanel", canvas).AddComponent<OfferPanel>();
        offer.typeTitleText = Tmp("OfferTitle", offer.transform);
        offer.getItButton = Ui("GetItButton", offer.transform, typeof(Button));
        offer.loseItButton = Ui("LoseItButton", offer.transform, typeof(Button));
        Set(offer, "shaker", Shaker("OfferVideoIcon", offer.getItButton.transform));
        // "Lose it" just hides the offer, and the offer starts hidden.
        offer.loseItButton.GetComponent<Button>().onClick.AddListener(() => offer.gameObject.SetActive(false));
        offer.gameObject.SetActive(false);

        var canvasGo = Ui("ShopCanvas", canvas);
        var shop = canvasGo.AddComponent<ShopManager>();
        var t = canvasGo.transform;
        Set(shop, "shopCanvas", canvasGo);
        Set(shop, "offerPanel", offer);
        // The two tabs use separate index assets, named apart from the arcade scene's
        // ActiveCoupleIndex.
        Set(shop, "activeCoupleIndex", Asset<IntVariable>("ShopCoupleIndex"));
        Set(shop, "activeMoneyIndex", Asset<IntVariable>("ShopMoneyIndex"));
        Set(shop, "coupleTab", TabButton("CharactersTab", t, shop.OnCoupleTabSelected));
        Set(shop, "moneyTab", TabButton("MoneyTab", t, shop.OnMoneyTabSelected));
        var coupleGrid = Ui("CharactersGrid", t);
        var moneyGrid = Ui("MoneyGrid", t);
        Set(shop, "coupleGrid", coupleGrid);
        Set(shop, "moneyGrid", moneyGrid);
        Set(shop, "coupleDisplayImage", Ui("CharacterDisplay", t, typeof(Image)).GetComponent<Image>());
        Set(shop, "moneyDisplayImage", Ui("MoneyDisplay", t, typeof(Image)).GetComponent<Image>());
        Set(shop, "coupleItems", coupleItems);
        Set(shop, "moneyItems", moneyItems);
        var coupleButtons = new ShopItemBehaviour[3];
        var moneyButtons = new ShopItemBehaviour[3];
        for (var i = 0; i < 3; i++)
        {
            // The copy gives each lambda its own index; capturing i would leave all three buttons
            // reading the loop's final value, 3.
            var index = i;
            // Prices are 0, 100 and 200 for items 0, 1 and 2.
            coupleButtons[i] = ItemButton(coupleItems[i], coupleGrid.transform, 100 * i, () => shop.OnCoupleSelected(index));
            moneyButtons[i] = ItemButton(moneyItems[i], moneyGrid.transform, 100 * i, () => shop.OnMoneySelected(index));
        }
        Set(shop, "coupleButtons", coupleButtons);
        Set(shop, "moneyButtons", moneyButtons);
        // There are two purchase buttons, in this order: the plain one unlocks on click, and the
        // rewarded one calls OnRewardedItemUnlock only after a shown ad.
        var unlock = Ui("UnlockButton", t, typeof(Button), typeof(BuyButton)).GetComponent<Button>();
        unlock.onClick.AddListener(shop.OnItemUnlock);
        var unlockRw = Ui("UnlockRwButton", t, typeof(Button), typeof(BuyButton), typeof(Image)).GetComponent<Button>();
        Rewarded(unlockRw.gameObject, Ui("UnlockRwVideoIcon", unlockRw.transform, typeof(Image)).GetComponent<Image>(), shop.OnRewardedItemUnlock);
        Set(shop, "purchaseButtons", new[] { unlock, unlockRw });
        Set(shop, "closedCouple", Art("ClosedCharacter"));
        Set(shop, "closedMoney", Art("ClosedMoney"));
        Set(shop, "shopTitle", Tmp("ShopTitle", t));
        Set(shop, "buttonPriceText", Tmp("ShopPrice", t));
        Set(shop, "moneyAmountText", Tmp("ShopMoney", t));
        Set(shop, "sessionFirstLevel", sessionCount);
        var close = Ui("CloseShopButton", t, typeof(Button)).GetComponent<Button>();
        close.onClick.AddListener(shop.CloseShop);
        // Closing both tells the shop and hides its canvas.
        close.onClick.AddListener(() => canvasGo.SetActive(false));
        // "Get it" swaps the offer for the open shop.
        offer.getItButton.GetComponent<Button>().onClick.AddListener(() => { offer.gameObject.SetActive(false); canvasGo.SetActive(true); });

        // The unlock view sits inside the shop canvas, with its panel hidden.
        var view = Make<Unlock>("UnlockView", t);
        var panel = Ui("UnlockPanel", view.transform);
        panel.SetActive(false);
        Set(view, "unlockPanel", panel);
        Set(view, "itemImage", Ui("UnlockedItemImage", panel.transform, typeof(Image)).GetComponent<Image>());
        Set(view, "coupleItems", coupleItems);
        Set(view, "moneyItems", moneyItems);
        // The canvas is hidden last, after its children are built; ShopButton and the offer's
        // get-it button show it again.
        canvasGo.SetActive(false);
        return shop;
    }

    /// <summary>
    /// "CharactersTab" gets the children "CharactersTabOff" (activeButton) and "CharactersTabOn"
    /// (deactiveButton); a click runs the given tab handler.
    /// </summary>
    static ShopTabButton TabButton(string name, Transform parent, UnityAction onClick)
    {
        var tab = Ui(name, parent, typeof(Button), typeof(ShopTabButton));
        Set(tab.GetComponent<ShopTabButton>(), "activeButton", Ui(name + "Off", tab.transform));
        Set(tab.GetComponent<ShopTabButton>(), "deactiveButton", Ui(name + "On", tab.transform));
        tab.GetComponent<Button>().onClick.AddListener(onClick);
        return tab.GetComponent<ShopTabButton>();
    }

    static ShopItemBehaviour ItemButton(ShopItem item, Transform grid, int price, UnityAction onClick)
    {
        // Objects are named after item.name: "Money1" gets "Money1Selected", "Money1Active",
        // "Money1Image" and "Money1Lock".
        var go = Ui(item.name, grid, typeof(Button), typeof(ShopItemBehaviour));
        var b = go.GetComponent<ShopItemBehaviour>();
        Set(b, "selectedImage", Ui(item.name + "Selected", go.transform));
        Set(b, "activeImage", Ui(item.name + "Active", go.transform));
        Set(b, "itemButton", go.GetComponent<Button>());
        Set(b, "item", item);
        b.coupleImage = Ui(item.name + "Image", go.transform, typeof(Image)).GetComponent<Image>();
        b.lockImage = Ui(item.name + "Lock", go.transform, typeof(Image)).GetComponent<Image>();
        b.buttonPrice = price;
        go.GetComponent<Button>().onClick.AddListener(onClick);
        return b;
    }

    static void BuildStartScreen(ShopManager shop)
    {
        Make<MoneyVariable>("MoneyVariable").moneyVariable = totalMoney;
        Make<PersistencyManager>("Persistency").GameData = new GameData { incrementalPrice = new[] { 50, 0 } };

        var start = Ui("StartScreen", canvas).AddComponent<LevelStartCanvasBehaviour>();
        var shopButton = Ui("ShopButton", start.transform, typeof(Button));
        // shop.gameObject is the ShopCanvas object, since ShopManager was added to it, so this
        // opens the shop.
        shopButton.GetComponent<Button>().onClick.AddListener(() => shop.gameObject.SetActive(true));
        Set(start, "shopButton", shopButton);
        Set(start, "shopManager", shop);
        Set(start, "mapHandler", Make<MapHandler>("Map", start.transform));
        // Speed comes first, then income; each entry is the plain button of its pair.
        Set(start, "buttons", new[] { Upgrade("SpeedUpgrade", start.transform, speedLevel), Upgrade("IncomeUpgrade", start.transform, incomeLevel) });
    }

    /// <summary>
    /// Each upgrade gets two sibling buttons under the same parent: a plain one (name) that calls
    /// AnimateButton and IncreasePropertyLevel, and a rewarded one (name + "Rw") that calls
    /// IncreasePropertyLevelRw only after a shown ad.
    /// </summary>
    static IncrementalButton Upgrade(string name, Transform parent, IntVariable level)
    {
        var go = Ui(name, parent, typeof(Button), typeof(IncrementalButton));
        var up = go.GetComponent<IncrementalButton>();
        Set(up, "propertyValue", level);
        Set(up, "buttonHolder", go.transform);
        Set(up, "button", go.GetComponent<Button>());
        Set(up, "levelText", Tmp(name + "Level", go.transform));
        Set(up, "priceText", Tmp(name + "Price", go.transform));
        Set(up, "incrementValue", 1);
        Set(up, "startPrice", 50);
        go.GetComponent<Button>().onClick.AddListener(up.AnimateButton);
        go.GetComponent<Button>().onClick.AddListener(up.IncreasePropertyLevel);

        var rwGo = Ui(name + "Rw", parent, typeof(Button), typeof(UpgradeButtonRw), typeof(ButtonClickRw));
        var rw = rwGo.GetComponent<UpgradeButtonRw>();
        // The plain button and the rewarded component both hold the same rewarded Button.
        up.rwButton = rw.rewardedButton = rwGo.GetComponent<Button>();
        var video = Ui(name + "VideoIcon", rwGo.transform, typeof(Image), typeof(VideoIconShake));
        Set(video.GetComponent<VideoIconShake>(), "shakeCurve", new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 0.2f), new Keyframe(1, 0)));
        // This Image must exist before Rewarded below, which takes the button's Image as its
        // progress image.
        rwGo.AddComponent<Image>();
        Set(rw, "freeText", UiObject(name + "Free", rwGo.transform, "FREE").GetComponent<Text>());
        Set(rw, "videoImage", video.GetComponent<Image>());
        Set(rw, "iconShake", video.GetComponent<VideoIconShake>());
        Set(rw, "buttonImage", Art("VideoButton"));
        Set(rw, "disabledButtonImage", Art("DisabledButton"));
        // One flag per upgrade, e.g. "SpeedUpgradeRewardedSpent".
        Set(rw, "levelRewardedSpent", Asset<BoolVariable>(name + "RewardedSpent"));
        Rewarded(rwGo, video.GetComponent<Image>(), up.IncreasePropertyLevelRw);
        return up;
    }

    static void BuildLevelEndScreen()
    {
        var row = Make<PlayerController>("RunnerRow");
        row.playersInRunningRow = 35;
        row.generatedPointsAtFinish = 10;

        var crowd = Make<Level>("Crowd");
        // Two crowd members are made, each wired to its own Animator and added to both of the
        // level's lists.
        for (var i = 0; i < 2; i++)
        {
            var member = Make("Member" + i, crowd.transform, typeof(Animator), typeof(ArmyMember));
            member.GetComponent<ArmyMember>().animator = member.GetComponent<Animator>();
            crowd.armyManager.Add(member.GetComponent<ArmyMember>());
            crowd.armyMembers.Add(member);
        }
        gameManager.currentLevel = crowd;

        // The player visual is created under player with its Animator and a shadow pivot child,
        // and becomes the game manager's player behaviour.
        var visual = Make("PlayerVisual", player, typeof(Animator), typeof(PlayerBehaviour)).GetComponent<PlayerBehaviour>();
        visual.animator = visual.GetComponent<Animator>();
        visual.shadowEffectPivot = Make("ShadowPivot", visual.transform).transform;
        gameManager.playerBehaviour = visual;
        var data = Asset<PlayerLevelData>("PlayerLevel");
        // The player data shares the life-zone asset made in LevelEndAssets.
        data.CurrentLifeZone = lifeZone;
        Set(data, "activeRoomA", Asset<IntVariable>("ActiveRoomA"));
        Set(data, "activeRoomB", Asset<IntVariable>("ActiveRoomB"));
        gameManager.playerCurrentLevel = data;

        var exit = Make<ExitDoor>("Exit");
        exit.transform.position = new Vector3(0, 12, 62);
        Set(exit, "door", Make("ExitDoorLeaf", exit.transform).transform);
        // The exit's confetti holds two particle systems and starts hidden.
        var exitConfetti = Make("EXIT_CONFETTI", exit.transform);
        Confetti(exitConfetti.transform, 2);
        exitConfetti.SetActive(false);
        gameManager.exit = exit;

        var rooms = Make<LevelEndManager>("LevelEndRooms");
        // These are one-entry lists. The effect and base objects are both named "Lamp", so
        // Commands.Find("Lamp") returns the first active one.
        rooms.placeHolders = new() { Make("LampSlot", rooms.transform).transform };
        rooms.roomEffects = new() { Make("Lamp", Make("Effects", rooms.transform).transform) };
        rooms.roomBases = new() { Make("Lamp", Make("Bases", rooms.transform).transform) };
        Make<VisualManager>("VisualManager").shadowEffect = Prefab(Make("ShadowEffect"));
        var lampItem = Make("LampItem", null, typeof(RoomItem));
        Make("LampModel", lampItem.transform);
        Make("LampShadow", lampItem.transform);
        // The lamp's one prefab carries a RoomItem with model and shadow children.
        lamp.itemPrefabs = new[] { Prefab(lampItem) };

        var screen = Ui("LevelEndCanvas", canvas);
        var t = screen.transform;
        var end = screen.AddComponent<LevelEndCanvasBehaviour>();
        // The success text and the Next button start hidden, as does the Claimx3 panel that holds
        // the earned coins, the progress bar and the claim buttons.
        end.successText = UiObject("SuccessText", t, "Level complete!");
        end.successButton = Button("NextButton", t, "Next", levelManager.OnContinue).gameObject;
        end.successText.SetActive(false);
        end.successButton.SetActive(false);
        // The success panel, hidden until ShowSuccess: coins, reward slider, room progress and room item.
        var claimx3 = BuildRewardSlider(t);
        var earned = Ui("EarnedPanel", claimx3.transform);
        Ui("CoinIcon", earned.transform);
        end.earnedCoinAmountText = Tmp("EarnedCoins", earned.transform);
        end.claimx3CoinAmountText = Tmp("Claimx3Coins", claimx3.transform);
        // skipLevel is set to a plain SkipButton here; the rewarded SkipLevelRw is a separate
        // object built below.
        Set(end, "claimx3", claimx3);
        Set(end, "skipLevel", Ui("SkipButton", t, typeof(Button)));
        Set(end, "levelCoinAmount", levelMoney);
        Set(end, "videoIconShakeSuccess", Shaker("SuccessVideoIcon", t));
        Set(end, "continueTimer", 1f);
        var bar = Ui("RoomProgress", claimx3.transform, typeof(LevelEndProgressBar)).GetComponent<LevelEndProgressBar>();
        bar.bgImage = Ui("RoomProgressBg", bar.transform, typeof(Image)).GetComponent<Image>();
        bar.fillImage = Ui("RoomProgressFill", bar.transform, typeof(Image)).GetComponent<Image>();
        Set(bar, "shineImage", Ui("RoomProgressShine", bar.transform).transform);
        Set(bar, "percentageText", Tmp("RoomPercentage", bar.transform));
        Set(bar, "unlockedText", Tmp("RoomUnlocked", bar.transform, "UNLOCKED"));
        // Tmp named the label "RoomUnlocked", so this direct-child Find reaches it; it starts
        // hidden with its text already set.
        bar.transform.Find("RoomUnlocked").gameObject.SetActive(false);
        Set(end, "levelCompletedEvent", levelCompleted);
        Set(end, "arcadeIdleStartedEvent", arcadeIdleStarted);
        var confetti = Make("Confetti", t);
        // Three particle systems, named "Confetti0" to "Confetti2".
        Confetti(confetti.transform, 3);
        Set(end, "confettiPS", confetti);
        // Nothing in the game calls ShowItem (the level end's room choice is not there); the button stands in.
        Button("ShowLampButton", claimx3.transform, "Show lamp", lamp.ShowItem);
        // Collect calls GainMoney with 1.
        Button("CollectButton", claimx3.transform, "Collect", () => levelManager.GainMoney(1));

        // The skip button's own Image becomes the rewarded progress image; the countdown's Image
        // is its counter, and the video icon sits inside the countdown.
        var skip = Ui("SkipLevelRw", canvas, typeof(Button), typeof(Image), typeof(SkipLevelRw));
        Set(skip.GetComponent<SkipLevelRw>(), "levelManager", levelManager);
        var countdown = Ui("SkipCountdown", skip.transform, typeof(Image), typeof(SkipCountdown));
        var skipVideo = Ui("SkipVideoIcon", countdown.transform, typeof(Image));
        Rewarded(skip, skipVideo.GetComponent<Image>(), skip.GetComponent<SkipLevelRw>().SkipLevel);
        Set(countdown.GetComponent<SkipCountdown>(), "counterImage", countdown.GetComponent<Image>());
        Set(countdown.GetComponent<SkipCountdown>(), "videoImage", skipVideo);
        Set(countdown.GetComponent<SkipCountdown>(), "counterText", Tmp("SkipCounter", countdown.transform));
    }

    // The x3 panel: the pin sweeping over the multiplier slots, the reward label and the claim buttons.
    static GameObject BuildRewardSlider(Transform parent)
    {
        var panel = Ui("Claimx3", parent);
        // Multipliers run left to right, and slot i sits at x = -200 + 100i, so i = 2 is at 0 with
        // x5, labelled "x5".
        var slots = new[] { 2, 3, 5, 3, 2 };
        var targets = new LevelCompleted3XTarget[slots.Length];
        for (var i = 0; i < slots.Length; i++)
        {
            targets[i] = Ui("Slot" + i, panel.transform, typeof(LevelCompleted3XTarget)).GetComponent<LevelCompleted3XTarget>();
            targets[i].xAmount = slots[i];
            targets[i].transform.localPosition = new Vector3(-200 + 100 * i, 0, 0);
            Tmp("Slot" + i + "Text", targets[i].transform, "x" + slots[i]);
        }
        var pin = Ui("Pin", panel.transform, typeof(SliderPinMove)).GetComponent<SliderPinMove>();
        // The pin starts at -250, left of the first slot at -200; the reward label sits to the
        // right at 300.
        pin.transform.localPosition = new Vector3(-250, 0, 0);
        var label = Ui("RewardAmount", panel.transform, typeof(TextMeshProUGUI), typeof(RewardAmountSetter));
        label.transform.localPosition = new Vector3(300, 0, 0);
        var claim = Ui("ClaimButton", panel.transform, typeof(Button), typeof(Image), typeof(LevelCompleted3XRw)).GetComponent<LevelCompleted3XRw>();
        claim.coinAmount = totalMoney;
        claim.levelCoinAmount = levelMoney;
        Set(claim, "pinMove", pin);
        // The label gets the claim component, and the pin gets the label and the five targets.
        Set(label.GetComponent<RewardAmountSetter>(), "levelCompleted", claim);
        Set(label.GetComponent<RewardAmountSetter>(), "text", label.GetComponent<TextMeshProUGUI>());
        Set(pin, "rewardAmount", label.GetComponent<RewardAmountSetter>());
        Set(pin, "targets", targets);
        // StopPin is added before Rewarded adds TryShowRewarded, so a click stops the pin and asks
        // for an ad; GiveReward runs only on success.
        claim.GetComponent<Button>().onClick.AddListener(pin.StopPin);
        Rewarded(claim.gameObject, Ui("ClaimVideoIcon", claim.transform, typeof(Image)).GetComponent<Image>(), claim.GiveReward);
        // The claim amount uses a legacy Text and gets the level money; the whole panel is hidden
        // last.
        var amount = Ui("ClaimAmount", panel.transform, typeof(Text), typeof(ClaimMoneyAmountSetter)).GetComponent<ClaimMoneyAmountSetter>();
        amount.levelMoney = levelMoney;
        amount.moneyAmountText = amount.GetComponent<Text>();
        panel.SetActive(false);
        return panel;
    }

    // A rewarded button: the click asks for an ad (the button pulses), and only a shown ad gives the reward.
    static void Rewarded(GameObject button, Image video, UnityAction reward)
    {
        // The button must already carry a Button and an Image, which become the clicked button and
        // the progress image. The id is the object's name, e.g. "ClaimButton" or "SpeedUpgradeRw".
        var rw = button.AddComponent<RewardedButton>();
        rw.button = button.GetComponent<Button>();
        rw.imgVideo = video;
        rw.imgProgress = button.GetComponent<Image>();
        rw.id = button.name;
        // All three events are created so that none is null; only onSuccess gets a listener.
        rw.onSuccess = new UnityEvent();
        rw.onSuccess.AddListener(reward);
        rw.onFail = new UnityEvent();
        rw.onTimeout = new UnityEvent();
        rw.button.onClick.AddListener(rw.TryShowRewarded);
    }

    static void Confetti(Transform parent, int count)
    {
        // Children are named after the parent plus an index, e.g. "EXIT_CONFETTI0", and colored
        // (i, 1 - i, 0.5): i = 0 gives (0, 1, 0.5) and i = 1 gives (1, 0, 0.5).
        for (var i = 0; i < count; i++)
            Make<ParticleSystem>(parent.name + i, parent).startColor = new Color(i, 1 - i, 0.5f, 1);
    }

    static VideoIconShake Shaker(string name, Transform parent)
    {
        var shake = Ui(name, parent, typeof(VideoIconShake)).GetComponent<VideoIconShake>();
        // The curve rises from 0 to 0.2 at the midpoint and falls back to 0 at 1, the same curve
        // the upgrade video icons use.
        Set(shake, "shakeCurve", new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 0.2f), new Keyframe(1, 0)));
        return shake;
    }

    static GameObject Ui(string name, Transform parent, params System.Type[] components)
    {
        // Components are added in the given order after the RectTransform, so a Button precedes a
        // BuyButton, or a RewardedButton added later.
        var go = Make(name, parent, typeof(RectTransform));
        foreach (var c in components) go.AddComponent(c);
        return go;
    }

    static TextMeshProUGUI Tmp(string name, Transform parent, string text = "")
    {
        var label = Ui(name, parent, typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>();
        // The text is empty unless one is given.
        label.text = text;
        return label;
    }

    /// <summary>
    /// Each call makes a new named sprite, so two calls with the same name give two objects.
    /// </summary>
    static Sprite Art(string name) => new Sprite { name = name };
}
