// Scene 1: the rooms browser. Rooms and their items are assets with template prefabs; the rooms sit
// at y 26 in front of the camera, their item anchors at x -2, 0, 2 (screen x 156, 540, 924 at y 960)
// and the unlocked-item room base at y 23 (screen 540 384). The rooms are spawned 20 apart towards -x
// and the camera sits in the room holder, which the arrows move 20 a room.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityCommon.Variables;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public static partial class Scenes
{
    // The level end's unlock flag, one asset for scenes 0 and 1.
    public static BoolVariable ItemUnlocked => Asset<BoolVariable>("ItemUnlocked");

    /// <summary>
    /// Builds scene 1 in dependency order: the shared unlock flag, the camera under the room
    /// holder, the save data, the item and room assets, then the UI objects, and last the
    /// RoomManager that is handed all of them.
    /// </summary>
    static partial void BuildRoomsScene()
    {
        // A host started on scene 1 finds an item unlocked.
        var firstLoad = !assets.ContainsKey("ItemUnlocked");
        // firstLoad is read before ItemUnlocked is fetched here, so the flag is forced true only
        // when no "ItemUnlocked" entry existed yet; a value already set by scene 0's level end is
        // left as it is.
        var unlocked = ItemUnlocked;
        if (firstLoad) unlocked.Value = true;

        var holder = Make("RoomHolder").transform;
        var cam = Make<Camera>("Main Camera", holder);
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 26, -10);

        var save = Make<SaveLoad>("SaveLoad");
        // Save data for one room keyed 1, whose item entries use the same ids as the key, oven and
        // clock assets below (1, 21, 31); the sofa's id 22 has no entry. The 30 coins cover the
        // oven's price of 25, leaving 5, which is under the sofa's 10.
        save.playerSaveData = new PlayerSaveData
        {
            playerGardenData = new PlayerGardenData { money = 30 },
            roomData = new RoomData
            {
                levelInfoData =
                {
                    [1] = new RoomInfoData
                    {
                        roomItems =
                        {
                            [1] = new ItemCollectible { itemId = 1 },
                            [21] = new LevelEndRoomDataItem { itemId = 21 },
                            [31] = new LevelEndRoomDataItem { itemId = 31 }
                        }
                    }
                }
            }
        };

        var key = ItemAsset<ItemCollectible>("Key", 1, "A key to the garden gate.");
        var oven = ItemAsset<ItemPurchasable>("Oven", 21, "The old oven still bakes bread.");
        oven.priceDependant = 25;
        var clock = ItemAsset<ItemPuzzle>("Clock", 31, "The clock stopped long ago.");
        clock.questionDependant = "Which of these tell the time?";
        clock.answerChoices = new[] { "Spoon", "Clock", "Watch" };
        // Answer indices count from zero into answerChoices, so 1 and 2 pick "Clock" and "Watch"
        // and leave out "Spoon".
        clock.answerDependant.AddRange(new[] { 1, 2 });
        var sofa = ItemAsset<ItemPurchasable>("Sofa", 22, "A sofa for long evenings.");
        sofa.priceDependant = 10;
        // Every room prefab gets three anchors, so the Kitchen fills all three, the Living Room
        // one and the Bedroom none.
        var rooms = new[] { RoomAsset("Kitchen", key, oven, clock), RoomAsset("Living Room", sofa), RoomAsset("Bedroom") };

        var roomBase = Make("RoomBase");
        roomBase.tag = "RoomBase";
        roomBase.transform.position = new Vector3(0, 23, 0);

        var canvas = Make("RoomsCanvas").transform;
        var selector = Make<RoomSelector>("RoomSelector", canvas);
        var right = RoomsButton("RightArrow", canvas, () => selector.OnButtonPressed(1));
        var left = RoomsButton("LeftArrow", canvas, () => selector.OnButtonPressed(-1));
        Set(selector, "rightButton", right.gameObject);
        Set(selector, "leftButton", left.gameObject);

        var itemSelector = Make<ItemSelector>("ItemSelector");
        Set(itemSelector, "cam", cam);
        // A LayerMask of 1 has only bit 0 set, so item picking sees only objects on layer 0, the
        // Default layer.
        Set(itemSelector, "itemLayer", (LayerMask)1);

        var choiceCanvas = Make("ChoiceCanvas", canvas);
        var choiceManager = choiceCanvas.AddComponent<ChoiceManager>();
        Set(choiceManager, "itemTitleText", Make<TextMeshProUGUI>("ItemTitle", choiceCanvas.transform));
        Set(choiceManager, "itemSelector", itemSelector);
        Set(choiceManager, "choices", Enumerable.Range(0, 3).Select(i =>
        {
            // i is the lambda's own parameter, so each answer button keeps its own index: Answer1
            // calls SetActiveIndex(0) and Answer3 calls SetActiveIndex(2).
            var answer = RoomsButton("Answer" + (i + 1), choiceCanvas.transform, () => choiceManager.SetActiveIndex(i));
            answer.gameObject.AddComponent<TextMeshProUGUI>();
            answer.gameObject.SetActive(false);
            // The ChoiceBehaviour sits on the same object as the button and its text, and the
            // three of them, in creation order, become the choice manager's array.
            return answer.gameObject.AddComponent<ChoiceBehaviour>();
        }).ToArray());
        RoomsButton("Close", choiceCanvas.transform, choiceManager.HideUI);

        var manager = Make<RoomManager>("RoomManager");
        // The same array fills both fields, so at start every room counts as available.
        Set(manager, "rooms", rooms);
        Set(manager, "availableRooms", rooms);
        Set(manager, "itemText", Make<TextMeshProUGUI>("ItemIntro", choiceCanvas.transform));
        Set(manager, "choiceManager", choiceManager);
        Set(manager, "moneyAmountText", Make<TextMeshProUGUI>("Coins", canvas));
        Set(manager, "ChoiceCanvas", choiceCanvas);
        Set(manager, "itemUnlocked", unlocked);
        Set(manager, "roomHolder", holder);
        Set(manager, "roomSelector", selector);
        Set(manager, "itemSelector", itemSelector);
        Set(manager, "lastRoomIndex", Asset<IntVariable>("LastRoomIndex"));
        Set(manager, "roomTitleText", Make<TextMeshProUGUI>("RoomTitle", canvas));
        Set(manager, "transitionImage", Make<Image>("Transition", canvas));
        RoomsButton("Purchase", canvas, manager.PurchaseAction);
        RoomsButton("Home", canvas, manager.ContinueToHomeScreen);
        // The choice canvas is deactivated only after its children and references are in place,
        // which hides the whole item panel, including the answers, the close button and the intro
        // text, until something turns it on.
        choiceCanvas.SetActive(false);
    }

    static Button RoomsButton(string name, Transform parent, Action onClick)
    {
        var button = Make<Button>(name, parent);
        // Button.onClick takes a UnityAction, not an Action, so the lambda adapts the callback.
        button.onClick.AddListener(() => onClick());
        return button;
    }

    // A room asset whose room prefab holds its item anchors.
    static LevelEndRoom RoomAsset(string name, params LevelEndRoomItem[] items)
    {
        var room = Asset<LevelEndRoom>(name);
        room.roomName = name;
        // The params array is copied into a new list; RoomAsset("Bedroom") gets an empty one.
        room.roomItems = new List<LevelEndRoomItem>(items);
        room.room = RoomPrefab(name, -2f, 0f, 2f);
        return room;
    }

    static GameObject RoomPrefab(string name, params float[] anchors)
    {
        // The prefab root carries both the room's behaviour and its anchor list, and below it is
        // also set as its own action area.
        var prefab = Make(name, null, typeof(RoomBehaviour), typeof(LevelItems));
        // Anchors keep the order given, so item slot 0 is the one at local x -2.
        prefab.GetComponent<LevelItems>().items = anchors.Select(x =>
        {
            var anchor = Make("Anchor", prefab.transform).transform;
            anchor.localPosition = new Vector3(x, 0, 0);
            return anchor;
        }).ToArray();
        prefab.GetComponent<RoomBehaviour>().actionArea = prefab;
        return Prefab(prefab);
    }

    // An item asset with its clickable prefab (model and shadow children), which is also the item it unlocks on
    // its own room base.
    static T ItemAsset<T>(string title, int id, string intro) where T : LevelEndRoomItem
    {
        var item = Asset<T>(title);
        item.itemTitle = title;
        item.itemId = id;
        item.itemIntro = intro;
        var prefab = Make(title, null, typeof(RoomItem), typeof(BoxCollider));
        Make("Model", prefab.transform);
        Make("Shadow", prefab.transform);
        // The back-reference is set before Prefab takes the object, so the clickable item leads to
        // its asset.
        prefab.GetComponent<RoomItem>().levelEndRoomItem = item;
        item.item = Prefab(prefab);
        // The item and its unlocked form are the same prefab.
        item.roomItem = item.item;
        // A room base holds a single anchor at x 0 and is named after the item, e.g. "OvenBase".
        item.roomBase = RoomPrefab(title + "Base", 0f);
        return item;
    }
}
