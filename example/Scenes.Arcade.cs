// Scene 2: the arcade-idle pieces (money pile, pop-ups, safe, progress bar, house items, money token,
// tutorial hand, character, price setter) and two object pools, one fixed and one expandable.
using TMPro;
using UnityCommon.Audio;
using UnityCommon.Variables;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static partial void BuildArcadeScene()
    {
        Make<Camera>("Main Camera").tag = "MainCamera";
        Make<ArcadeIdleMoneyManager>("MoneyManager");
        Make<AudioHandler>("AudioHandler").coggsCollect = new AudioClip { name = "coggsCollect" };

        var ui = Make("ArcadeCanvas", null, typeof(RectTransform)).transform;
        var pile = Make<ArcadeIdleMoneyPile>("MoneyPile", ui);
        pile.frameImage = Make("PileFrame", pile.transform, typeof(RectTransform), typeof(Image)).GetComponent<Image>();
        pile.areaCol = Make("PileArea", pile.transform, typeof(BoxCollider), typeof(ArcadeIdlePickableMoneyActivator)).GetComponent<Collider>();
        // The pile's area collider carries its activator, which is marked activated before any
        // frame runs.
        pile.areaCol.GetComponent<ArcadeIdlePickableMoneyActivator>().activated = true;
        pile.amount = 120;
        // Pressing "PickUpPile" calls pile.GetItem directly.
        ArcadeButton("PickUpPile", ui, pile.GetItem);

        // The pop-up manager lives on the canvas; each of its four pop-ups is a separate object
        // beside it.
        var popUps = Make<ArcadeIdlePopUpManager>("PopUpManager", ui);
        popUps.moneyPopUp = Make<ArcadeIdleMoneyPopUp>("MoneyPopUp", ui);
        Set(popUps.moneyPopUp, "moneyAmountText", Make<TextMeshProUGUI>("MoneyPopUpText", popUps.moneyPopUp.transform));
        Set(popUps.moneyPopUp, "popUp", Make("MoneyPopUpPanel", popUps.moneyPopUp.transform, typeof(RectTransform)).transform);
        popUps.buyItemPopUp = ArcadePopUp("BuyItemPopUp", ui, "Buy");
        popUps.upgradeItemPopUp = ArcadePopUp("UpgradeItemPopUp", ui, "Upgrade");
        popUps.upgradeHousePopUp = ArcadePopUp("UpgradeHousePopUp", ui, "Upgrade house");
        // The money pop-up is hidden only after its text and panel are set; the other three come
        // back hidden from ArcadePopUp.
        popUps.moneyPopUp.gameObject.SetActive(false);

        var chair = ArcadeItem("Chair", 300);
        var lamp = ArcadeItem("Lamp", 100);
        // The house holds the chair as its main item and the lamp as its only side item; its
        // completed and sold flags are separate assets.
        var house = Asset<ArcadeIdleHouse>("Cottage");
        house.houseTitle = "Cottage";
        house.mainItem = chair;
        house.sideItems = new[] { lamp };
        house.houseCompleted = Asset<BoolVariable>("CottageCompleted");
        house.houseSold = Asset<BoolVariable>("CottageSold");
        // The three Show buttons open the pop-ups with the chair's sprite, the lamp's upgraded
        // sprite and the house sprite.
        ArcadeButton("ShowBuyChair", ui, () => popUps.ActivateBuyItemPopUp(chair.itemSprite));
        ArcadeButton("ShowUpgradeLamp", ui, () => popUps.ActivateUpgradeItemPopUp(lamp.upgradedItemSprite));
        // Each Show lambda reads its sprite when clicked, so this sprite, assigned after the
        // earlier buttons exist, is in place when ShowUpgradeHouse runs.
        house.houseSprite = new Sprite { name = "CottageSprite" };
        ArcadeButton("ShowUpgradeHouse", ui, () => popUps.ActivateUpgradeHousePopUp(house.houseSprite));

        var safe = Make<ArcadeIdleSafe>("Safe");
        Set(safe, "safeDoor", Make("SafeDoor", safe.transform).transform);
        Set(safe, "safeDoorLock", Make("SafeDoorLock", safe.transform).transform);

        var bar = Make<ArcadeIdleProgressBar>("ProgressBar", ui);
        Set(bar, "houseTitleText", Make<TextMeshProUGUI>("HouseTitleText", bar.transform));
        Set(bar, "targetAmountText", Make<TextMeshProUGUI>("TargetAmountText", bar.transform));
        Set(bar, "currentAmountText", Make<TextMeshProUGUI>("CurrentAmountText", bar.transform));
        Set(bar, "fillImage", Make<Image>("ProgressFill", bar.transform));

        var token = Make<ArcadeIdleMoney>("MoneyToken");
        // The token's route is the world points (0,1,0), (2,1,0) and (2,3,0), sent with 1f when
        // "SendMoneyToken" is pressed.
        var path = new[] { new Vector3(0, 1, 0), new Vector3(2, 1, 0), new Vector3(2, 3, 0) };
        ArcadeButton("SendMoneyToken", ui, () => token.MoveMoney(path, 1f));

        var tutorial = Make<ArcadeIdleTutorial>("Tutorial", ui);
        Set(tutorial, "tutorialHand", Make<Image>("TutorialHand", ui));
        var pointA = Make("TutorialPointA", ui).transform;
        var pointB = Make("TutorialPointB", ui).transform;
        // The two tutorial points are 200 units apart at local height 100 on the canvas, and are
        // handed over as infinitePos in the order A, B.
        pointA.localPosition = new Vector3(0, 100, 0);
        pointB.localPosition = new Vector3(200, 100, 0);
        Set(tutorial, "infinitePos", new[] { pointA, pointB });

        var character = Make<ArcadeIdleCharacterBehaviour>("Characters");
        var coupleIndex = Asset<IntVariable>("ActiveCoupleIndex");
        // The index asset is set to 1 before the behaviour gets it; both characters start
        // inactive.
        coupleIndex.Value = 1;
        var characters = new[] { Make("Character0", character.transform), Make("Character1", character.transform) };
        foreach (var c in characters) c.SetActive(false);
        Set(character, "characters", characters);
        Set(character, "activeCoupleIndex", coupleIndex);

        var generator = Make<ArcadeIdleGenerator>("Generator");
        generator.houses = new[] { house };
        // The price setter reaches the single house only through the generator.
        Set(Make<ArcadeIdlePriceSetter>("PriceSetter"), "generator", generator);
        // Buying marks the chair purchased, then records its full price, 300, as spent.
        ArcadeButton("BuyChair", ui, () => { chair.SetPurchased(); chair.UpdateSpentMoney(chair.price); });

        // One prefab serves both pools; each starts with size 2, and only GrowingPool is
        // expandable.
        var ball = Prefab(Make("PoolBall"));
        ArcadePool("FixedPool", ball, false);
        ArcadePool("GrowingPool", ball, true);
    }

    /// <summary>
    /// The button isn't returned; the host reaches it only by name, e.g. "press BuyChair".
    /// </summary>
    static void ArcadeButton(string name, Transform parent, UnityEngine.Events.UnityAction action) =>
        Make(name, parent, typeof(RectTransform), typeof(Button)).GetComponent<Button>().onClick.AddListener(action);

    /// <summary>
    /// Child names derive from the pop-up's name: "BuyItemPopUp" gets "BuyItemPopUpImage",
    /// "BuyItemPopUpPanel" and "BuyItemPopUpButtonText" reading "Buy". The pop-up is returned
    /// inactive.
    /// </summary>
    static ArcadeIdlePopUp ArcadePopUp(string name, Transform parent, string buttonText)
    {
        var p = Make<ArcadeIdlePopUp>(name, parent);
        p.itemImage = Make<Image>(name + "Image", p.transform);
        Set(p, "popUp", Make(name + "Panel", p.transform, typeof(RectTransform)).transform);
        var text = Make<TextMeshProUGUI>(name + "ButtonText", p.transform);
        text.text = buttonText;
        Set(p, "buttonText", text);
        p.gameObject.SetActive(false);
        return p;
    }

    /// <summary>
    /// Each item's flags and counter are separate assets named after it: "Chair" uses
    /// "ChairUnlocked", "ChairPurchased", "ChairUpgraded" and "ChairSpentMoney", with the sprites
    /// "ChairSprite" and "ChairUpgradedSprite".
    /// </summary>
    static ArcadeIdleHouseItem ArcadeItem(string name, int price)
    {
        var item = Asset<ArcadeIdleHouseItem>(name);
        item.itemTitle = name;
        item.price = price;
        item.itemSprite = new Sprite { name = name + "Sprite" };
        item.upgradedItemSprite = new Sprite { name = name + "UpgradedSprite" };
        item.unlocked = Asset<BoolVariable>(name + "Unlocked");
        item.purchased = Asset<BoolVariable>(name + "Purchased");
        item.upgraded = Asset<BoolVariable>(name + "Upgraded");
        item.spentMoney = Asset<IntVariable>(name + "SpentMoney");
        return item;
    }

    /// <summary>
    /// The pooler gets the prefab, a size of 2 and the expandable flag; nothing else is set.
    /// </summary>
    static void ArcadePool(string name, GameObject prefab, bool expandable)
    {
        var pool = Make<Pooler>(name);
        Set(pool, "prefab", prefab);
        Set(pool, "poolSize", 2);
        Set(pool, "expandable", expandable);
    }
}
