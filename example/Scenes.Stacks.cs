// Scene 0's stacks, doors, characters and obstacles: the two characters on the dragged holder with
// their hands, skins, labels and shields; the money stack prefabs and the bank; the pop-up pools; the
// camera rig and dollar pool the obstacles use; a row of doors and the obstacles on both level templates.
using Cinemachine;
using TMPro;
using UnityCommon.Variables;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    public static IntVariable activeSkin;
    public static CharacterSkin[] characterSkins;

    static partial void BuildStacks()
    {
        // The chosen skin is an asset, kept across scene loads; a reset forgets it.
        if (activeSkin == null)
        {
            activeSkin = Asset<IntVariable>("ActiveSkin");
            Engine.Resetting += () => activeSkin = null;
        }
        var gm = gameManager;
        holder.gameObject.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);

        var pc = Asset<PrefabContainer>("PrefabContainer");
        gm.prefabContainer = pc;
        pc.stackMoneyPref = StackPrefab("StackMoney");
        pc.stackPrefabs = new[] { StackPrefab("StackLevel0"), StackPrefab("StackLevel1"), StackPrefab("StackLevel2") };
        pc.foodCollection = new[] { Prefab(Make("Burger")), Prefab(Make("Pizza")), Prefab(Make("Donut")) };
        gm.moneyTextureHolder = Asset<MoneyTextureHolder>("MoneyTextures");
        gm.moneyTextureHolder.moneyTextures = new Texture2D[7];
        for (var i = 0; i < 7; i++) gm.moneyTextureHolder.moneyTextures[i] = new Texture2D { name = "Money" + i };
        gm.positiveEmojies = new[] { new Sprite { name = "Smile" }, new Sprite { name = "Heart" } };
        gm.cameraSplitterScript = Make<CameraSplitterScript>("CameraSplitter");

        gm.leftCharacter = Character("Left", -1.5f, out gm.leftHand);
        gm.rightCharacter = Character("Right", 1.5f, out gm.rightHand);
        characterSkins = new CharacterSkin[2];
        for (var i = 0; i < 2; i++)
        {
            characterSkins[i] = Asset<CharacterSkin>("CharacterSkin" + i);
            characterSkins[i].handSkin = Prefab(Make("HandSkin" + i));
            characterSkins[i].mainMaterial = new Material { name = "Body" + i };
            characterSkins[i].mainMesh = new Mesh { name = "BodyMesh" + i };
        }
        var skinButton = Button("SkinButton", canvas, "Skin 2", () => activeSkin.SetValue(1));
        skinButton.onClick.AddListener(() => gm.SetCharacterSkin(characterSkins[1]));

        var bank = Make<PrivovioCoinsManager>("CoinBank");
        bank.finalTransform = Make("BankPoint", bank.transform).transform;
        bank.finalTransform.position = new Vector3(0, 5, 10);
        Make("Coin", null, typeof(BoxCollider)).GetComponent<BoxCollider>().enabled = false;
        Button("FoodButton", canvas, "Food", () => { gm.UpgradeDollars(gm.leftS); gm.UpgradeDollars(gm.rightS); });
        Button("EmojiButton", canvas, "Emoji", () => gm.leftCharacter.CreateEmojiPopUp(gm.positiveEmojies));

        Make<EffectManager>("EffectManager");
        var pools = Make<ObjectPoolManager>("ObjectPoolManager");
        var text = Make("CoinText", null, typeof(TextMeshPro), typeof(CoinTextScript));
        Set(text.GetComponent<CoinTextScript>(), "text", text.GetComponent<TextMeshPro>());
        text.SetActive(false);
        Set(pools, "coinTextPrefab", Prefab(text).GetComponent<CoinTextScript>());
        var emoji = Make("Emoji", null, typeof(SpriteRenderer), typeof(EmojiScript));
        Set(emoji.GetComponent<EmojiScript>(), "spriteRenderer", emoji.GetComponent<SpriteRenderer>());
        emoji.SetActive(false);
        Set(pools, "emojiPrefab", Prefab(emoji).GetComponent<EmojiScript>());

        var rig = Make<CameraScript>("CameraRig");
        rig.vcamStateBased = Make<CinemachineVirtualCamera>("StateCam", rig.transform);
        rig.vcamStateBased.Follow = Make<CinemachineTargetGroup>("TargetGroup").transform;
        rig.fillBack = Make("FillBack", canvas, typeof(RectTransform), typeof(Image), typeof(UISlideFillAnim));
        rig.fillBack.GetComponent<Image>().fillAmount = 0;
        var dollars = Make<DollarPool>("DollarPool");
        var dollar = Make("Dollar");
        Make<SpriteRenderer>("Bill", dollar.transform);
        Set(dollars, "dollarPrefab", Prefab(dollar));
        gm.DollarPool = dollars;
        Set(gm, "dollarImagePool", new DollarImagePool { images = new[] { new Sprite { name = "Bill1" }, new Sprite { name = "Bill5" } } });
        Make<PoolsScript>("PoolsScript");
        sounds.floatingMoneyPrefab = Prefab(Make("FloatingMoney", null, typeof(Rigidbody)));

        foreach (var e in environments)
        {
            Sprite[] Sprites(string kind) => new[] { new Sprite { name = e.environment + kind } };
            e.doorPlusSprites = Sprites("Plus");
            e.doorMinusSprites = Sprites("Minus");
            e.doorDivisionSprites = Sprites("Divide");
            e.doorPercentageSprites = Sprites("Percent");
            e.goldSprites = Sprites("Gold");
            e.gambleSprites = Sprites("Gamble");
            e.shieldSprites = Sprites("Shield");
            e.lotterySprites = Sprites("Lottery");
        }
        foreach (var levelPrefab in levelPrefabs) Track(levelPrefab.transform.Find("Platform"));
    }

    // A character on the holder: collider, PlayerChar, combo, balloon, foot, a model (its first child is the
    // body, which takes the skin's mesh, beside the two skins' animators), a hand, a shoot point, a pole, a
    // shield and its UI labels.
    static PlayerCharacterScript Character(string side, float x, out Transform hand)
    {
        var go = Make(side + "Character", holder, typeof(BoxCollider), typeof(ComboHandlerScript), typeof(PlayerScript),
            typeof(BalloonDamage), typeof(PlayerChar), typeof(PlayerCharacterScript));
        go.tag = "Player";
        go.transform.localPosition = new Vector3(x, 0, 0);
        var model = Make(side + "Model", go.transform);
        Make<SkinnedMeshRenderer>(side + "Body", model.transform);
        var skins = new GameObject[2];
        for (var i = 0; i < 2; i++) skins[i] = Make(side + "Skin" + i, model.transform, typeof(Animator));
        hand = Make(side + "Hand", go.transform).transform;
        hand.localPosition = new Vector3(0, 1, 0.5f);
        var shoot = Make(side + "ShootPoint", go.transform).transform;
        shoot.localPosition = new Vector3(0, 1.5f, 1);

        var chr = go.GetComponent<PlayerChar>();
        chr.footCollider = Make<BoxCollider>(side + "Foot", go.transform);
        chr.comboHandlerScript = go.GetComponent<ComboHandlerScript>();
        chr.pole = Make(side + "Pole", go.transform).transform;
        Set(chr, "throwBackDollarSound", Clip("ThrowBackDollars"));

        var pcs = go.GetComponent<PlayerCharacterScript>();
        pcs.playerChar = chr;
        pcs.shootPosition = shoot;
        Set(pcs, "characters", skins);
        Set(pcs, "activeSkin", activeSkin);
        Set(pcs, "stackCountText", Make<TextMeshProUGUI>(side + "StackCount", canvas));
        Set(pcs, "charName", Asset<StringVariable>(side + "Name"));
        Set(pcs, "nameText", Make<TextMeshProUGUI>(side + "NameLabel", canvas));
        var shield = Make(side + "Shield", go.transform);
        var shieldUI = Make(side + "ShieldUI", canvas, typeof(RectTransform));
        shield.SetActive(false);
        shieldUI.SetActive(false);
        Set(pcs, "shield", shield);
        Set(pcs, "shieldUI", shieldUI);
        Set(pcs, "shieldFill", Make<Image>(side + "ShieldFill", shieldUI.transform));
        return pcs;
    }

    // A money stack: the Stack GameManager holds, with one child, the money mesh at local scale 100 (world
    // size 1) whose own StackHandler drives that Stack. Both hands take the same prefab. The mesh carries
    // the player's tag (P2), under which StackHandler follows swipes, on the default layer (player 0's
    // view): it files its Stack in the right list. The holder's own handler sits on the other view's layer
    // under the left tag, so what it files it also takes back.
    static GameObject StackPrefab(string name)
    {
        var stack = Make(name, null, typeof(MeshRenderer), typeof(Stack), typeof(MoneyAnimation0));
        stack.tag = "Left_MainHandStack";
        stack.layer = 1;
        var money = Make("Money", stack.transform, typeof(MeshRenderer), typeof(BoxCollider), typeof(Stack));
        money.tag = "Right_MainHandStack_P2";
        money.transform.localScale = Vector3.one * 100;
        money.GetComponent<BoxCollider>().size = Vector3.one * 0.01f;
        money.GetComponent<MeshRenderer>().sharedMaterial = new Material { name = "Money" };
        return Prefab(stack);
    }

    // Doors and obstacles on the level's platform (the path rises 1 in 5): a +5 door in the middle at
    // z 8 and the other kinds beside the path, then the tutorial hint, a stumble bar, a bank, a jump
    // pad, a fan with spinning blades, a spinning axe and, last, the vacuum.
    static void Track(Transform platform)
    {
        Door(platform, "PlusDoor", DoorType.Plus, 5, 0, 8);
        Door(platform, "MinusDoor", DoorType.Minus, -3, -5, 8);
        Door(platform, "DivideDoor", DoorType.Divide, 2, 5, 8);
        Door(platform, "MultiDoor", DoorType.Multi, 2, -5, 4);
        Door(platform, "PercentDoor", DoorType.Percentage, 50, 5, 4);
        Door(platform, "GambleDoor", DoorType.Plus, 4, -5, 12).gambleDoor = true;
        Door(platform, "ShieldDoor", DoorType.Minus, -5, 5, 12).shieldDoor = true;
        Door(platform, "LotteryDoor", DoorType.Plus, 10, -5, 16).lotteryDoor = true;
        Door(platform, "BigDoor", DoorType.Plus, 30, 5, 16);

        Obstacle(platform, "TutorialHint", 14, typeof(MechanicTutorialScript));
        Obstacle(platform, "StumbleBar", 20, typeof(StumbleScript), typeof(ELRAttackReposition));
        Obstacle(platform, "Bank", 25, typeof(BankScript));
        Obstacle(platform, "JumpPad", 28, typeof(Animator), typeof(JumpTrigger));
        var fan = Obstacle(platform, "AirFan", 35, typeof(ObstacleRotateScript), typeof(AirFanScript));
        Set(Make<Rotate>("FanBlades", fan.transform), "angle", new Vector3(0, 0, 360));
        Obstacle(platform, "Axe", 40, typeof(AxeScript)).GetComponent<AxeScript>().speed = 1;
        var trap = Make("VacuumTrap", platform);
        Make("Cash", trap.transform).transform.position = new Vector3(0, 9, 46);
        var vacuum = Obstacle(trap.transform, "Vacuum", 44, typeof(VacuumScript));
        var particle = Make("VacuumParticle", vacuum.transform);
        particle.SetActive(false);
        Set(vacuum.GetComponent<VacuumScript>(), "particle", particle);
    }

    static DoorScript Door(Transform parent, string name, DoorType type, int value, float x, float z)
    {
        var door = Obstacle(parent, name, z, typeof(DoorScript));
        door.transform.position = new Vector3(x, z / 5, z);
        door.GetComponent<BoxCollider>().size = new Vector3(3, 3, 0.5f);
        var script = door.GetComponent<DoorScript>();
        script.doorType = type;
        script.value = value;
        Set(script, "doorText", Make<TextMeshProUGUI>(name + "Icon", door.transform));
        Set(script, "valueText", Make<TextMeshProUGUI>(name + "Text", door.transform));
        Set(script, "image", Make<Image>(name + "Image", door.transform));
        return script;
    }

    // A trigger across the path at z, on the slope.
    static GameObject Obstacle(Transform parent, string name, float z, params System.Type[] components)
    {
        var go = Make(name, parent, typeof(BoxCollider));
        foreach (var c in components) go.AddComponent(c);
        var box = go.GetComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = new Vector3(8, 3, 0.5f);
        go.transform.position = new Vector3(0, z / 5, z);
        return go;
    }
}
