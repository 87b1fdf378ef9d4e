/*
 * Runs the room scene. On Start it reads the save data to choose which rooms are shown and which
 * one is current. It creates one room prefab per available room, placed 20 units apart, and spawns
 * the current room's items on anchor points. It then connects the room and item selectors to
 * callbacks. Moving between rooms shifts the room holder during a black fade and writes the index
 * back to the save data. Purchases, puzzle answers and the unlocked-item room change
 * SaveLoad.instance.playerSaveData in place before the game saves or loads a scene.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using TMPro;
using UnityCommon.Variables;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class RoomManager : MonoBehaviour
{
    /// <summary>
    /// The full room list. rooms[0] is the fallback for the current room and for each mapped
    /// purchased room, so it must not be empty.
    /// </summary>
    [SerializeField] private LevelEndRoom[] rooms;
    /// <summary>
    /// Replaced in Start by SetAvailableRooms. Its indices match roomBehaviours, activeRoomIndex
    /// and the selector's range.
    /// </summary>
    [SerializeField] private LevelEndRoom[] availableRooms;
    private List<RoomBehaviour> roomBehaviours = new List<RoomBehaviour>();
    private LevelEndRoom currentRoom;
    private LevelEndRoomItem currentItem;
    [SerializeField] private TextMeshProUGUI itemText;
    [SerializeField] private ChoiceManager choiceManager;
    private int moneyAmount;
    [SerializeField] private TextMeshProUGUI moneyAmountText;
    [SerializeField] private GameObject ChoiceCanvas;
    [SerializeField] private BoolVariable itemUnlocked;
    private List<LevelEndRoomItem> currentRoomItems;
    [SerializeField] private Transform roomHolder;
    [SerializeField] private RoomSelector roomSelector;
    [SerializeField] private ItemSelector itemSelector;
    [SerializeField] private IntVariable lastRoomIndex;
    private int activeRoomIndex;
    private float roomDistance;
    [SerializeField] private TextMeshProUGUI roomTitleText;
    private Transform unlockedItemRoomBase;

    [SerializeField] private Image transitionImage;
    
    // ReSharper disable once UnusedMember.Local
    private void Start()
    {
        // Starts clear, so the first fade begins from a visible scene.
        transitionImage.color = new Color(0, 0, 0, 0);
        
        // The item selector is activated only in the tween's completion callback. The rest of
        // Start therefore runs before it.
        ScreenOutTransition(itemSelector.ActivateItemSelector);
        
        SetMoneyAmount();
        GetUnlockedItemRoom();
        GetCurrentRoom();
        SetAvailableRooms();
        // GenerateRooms reads currentRoom and activeRoomIndex, so GetCurrentRoom must run before
        // it.
        GenerateRooms();
        SetRoomTitle(currentRoom.roomName);
        roomSelector.Init(OnNavigationButtonPressed);
        itemSelector.Init(OnItemSelected);
        roomSelector.CheckRoomNumber(availableRooms.Length,activeRoomIndex);

        // The unlocked-item room is built only while the shared flag is set. The flag is cleared
        // once that room is built, so it is built once per unlock.
        if (!itemUnlocked.@value) return;
        var unlockedItem = GetUnlockedItem();
        if (unlockedItem)
        {
            var unlockedItemRoom =
                Instantiate(unlockedItem.roomBase, unlockedItemRoomBase.position, Quaternion.identity).GetComponent<LevelItems>();
            var items = unlockedItemRoom.GetItems();
            // The item goes on the last anchor of the spawned base, and the base goes on the
            // object tagged RoomBase.
            var roomItem = Instantiate(unlockedItem.roomItem, items.Last().position, Quaternion.identity).GetComponent<RoomItem>();
            if (roomItem == null) return;

            roomItem.doorParent = null;
            
            // SceneManager.LoadScene finishes loading on a later frame, so both saves below still
            // run inside this callback after the load call.
            roomItem.Init(() =>
            {
                unlockedItemRoom.GetComponent<RoomBehaviour>().playerGarden.money -= 20;
                SceneManager.LoadScene(Constants.PLAYER_GARDEN_SCENE);
                SaveLoad.instance.SaveGame();
                // The two collectible lists passed here are empty, and the remaining garden data
                // comes straight from the current save.
                SaveLoad.Save(FindObjectOfType<InventoryManager>(),(new List<ItemCollectibleType>(),new List<ItemCollectibleType>()),SaveLoad.instance.playerSaveData.playerGardenData.fieldData, SaveLoad.instance.playerSaveData.playerGardenData.animalNestData
                    ,SaveLoad.instance.playerSaveData.playerGardenData.boatData,SaveLoad.instance.playerSaveData.playerGardenData.buildingData,SaveLoad.instance.playerSaveData.playerGardenData.buffDebuffData);
            });
            itemUnlocked.value = false;
        }
    }

    /// <summary>
    /// Fades to black in 0.1s, then starts a 1s fade back to clear and runs the action at the
    /// blackest point, so scene changes made by the action happen under the black screen.
    /// </summary>
    private void ScreenInTransition(Action action = null)
    {
        transitionImage.transform.localScale = new Vector3(1, 1, 1);
        transitionImage.DOColor(new Color(0, 0, 0, 1), .1f).OnComplete(() =>
        {
            transitionImage.DOColor(new Color(0, 0, 0, 0), 1);
            action?.Invoke();
        });
    }
    
    /// <summary>
    /// Same sequence as ScreenInTransition, but it fades in and out in 0.05s each.
    /// </summary>
    private void ScreenOutTransition(Action action = null)
    {
        transitionImage.transform.localScale = new Vector3(1, 1, 1);
        transitionImage.DOColor(new Color(0, 0, 0, 1), .05f).OnComplete(() =>
        {
            transitionImage.DOColor(new Color(0, 0, 0, 0), 0.05f);
            action?.Invoke();
        });
    }

    /// <summary>
    /// Picks the first entry of availableRooms, as it stands when this runs, that has any items.
    /// For example, item counts [0, 2, 1] give index 1. If no entry has items, it falls back to
    /// rooms[0] at index 0.
    /// </summary>
    private void GetCurrentRoom()
    {
        var beginningRoom = rooms[0];
        for (var index = 0; index < availableRooms.Length; index++)
        {
            var room = availableRooms[index];
            if (room.roomItems.Count > 0)
            {
                currentRoom = room;
                activeRoomIndex = index;
                break;
            }
        }

        if (currentRoom == null)
        {
            currentRoom = beginningRoom;
            activeRoomIndex = 0;
        }
    }

    private void CheckRoomCompleted()
    {
        // Anchors are read from the active room's action area by position in the array, so it
        // needs at least as many anchors as currentRoomItems has entries.
        var anchors = roomBehaviours[activeRoomIndex].actionArea.GetComponent<LevelItems>().GetItems();
        for (var index = 0; index < currentRoomItems.Count; index++)
        {
            var item = currentRoomItems[index];
            var anchor = anchors[index];
            var roomItem = Instantiate(item.item, anchor.position, Quaternion.identity)
                .GetComponent<RoomItem>();

            roomItem.doorParent = null;
            
            // The runtime item type decides what interacting does. Collectibles only log,
            // purchasables spend money, and puzzles open a choice.
            if (item is ItemCollectible)
            {
                roomItem.Init(() => Debug.Log("Collected"));
            }
            else if (item is ItemPurchasable itemPurchasable)
            {
                roomItem.Init(() =>
                {
                    // Insufficient money leaves everything unchanged. With 30 money and a price of
                    // 20, the balance becomes 10 in both the local field and the save, and the
                    // text is refreshed.
                    if (moneyAmount < itemPurchasable.priceDependant)
                    {
                        return;
                    }

                    moneyAmount -= itemPurchasable.priceDependant;
                    SaveLoad.instance.playerSaveData.playerGardenData.money = moneyAmount;
                    SetMoneyAmount();
                });
            }
            else if (item is ItemPuzzle itemPuzzle)
            {
                roomItem.Init(() =>
                {
                    // Once any correct answer has been recorded, the puzzle no longer opens.
                    if (itemPuzzle.answerDependant.Any(ans => itemPuzzle.answerUser.Contains(ans)))
                    {
                        return;
                    }
                    roomItem.SimpleAction(() =>
                    {
                        ChoiceCanvas.SetActive(true);
                        choiceManager.InitPuzzle(itemPuzzle.questionDependant, itemPuzzle.answerChoices,
                            index =>
                            {
                                // A correct pick is stored in answerUser, which blocks reopening.
                                // A wrong pick only closes the canvas, so the player can try
                                // again. With answerDependant {2}, picking 1 closes the canvas,
                                // and picking 2 records the answer.
                                if (itemPuzzle.answerDependant.Contains(index))
                                {
                                    itemPuzzle.answerUser.Add(index);
                                    ChoiceCanvas.SetActive(false);
                                    Debug.Log("Correct answer");
                                }
                                else
                                {
                                    ChoiceCanvas.SetActive(false);
                                    Debug.Log("Wrong answer");
                                }
                            });
                    });
                });
            }
            else
            {
                roomItem.Init(() => { Debug.Log("yenr"); });
            }
        }
        // currentRoomItems is a copy, so clearing it leaves currentRoom.roomItems as configured.
        currentRoomItems.Clear();
    }

    private void GetUnlockedItemRoom()
    {
        unlockedItemRoomBase = GameObject.FindWithTag("RoomBase").transform;
    }
    
    /// <summary>
    /// Returns the item of the first saved room holding no collected ItemCollectible, matched by
    /// the item ids that room holds; null when every saved room has a collected item.
    /// </summary>
    private LevelEndRoomItem GetUnlockedItem()
    {
        var savedRooms = SaveLoad.instance.playerSaveData.roomData.levelInfoData;
        var result = savedRooms.Where(x =>
        {
            var level = x.Value;
            var collectedItems = level.roomItems.Where(y =>
            {
                var roomItem = y.Value;
                return roomItem is ItemCollectible { isCollected: true };
            });
            return !collectedItems.ToList().Any();
        }).ToList();
        
        // Takes the first qualifying saved room. It then finds the first available room that has
        // any item whose id is a key in that saved room, and returns that room's first such item.
        // A matching available room must exist.
        return result.Any() ? availableRooms.Where(x => x.roomItems.Where(y => result[0].Value.roomItems.ContainsKey(y.itemId)).ToList().Any()).ToList()[0].roomItems.Where(x => result[0].Value.roomItems.ContainsKey(x.itemId)).ToList()[0] : null;
    }

    public void ContinueToHomeScreen()
    {
        // Resets the current room index to 0 but keeps levelInfoData, so purchases and answers
        // survive the return to the main scene.
        SaveLoad.instance.SaveRoomData(new RoomData
        {
            currentRoomIndex = 0,
            currentItemsCount = 1,
            levelInfoData = SaveLoad.instance.playerSaveData.roomData.levelInfoData
        });
        SceneManager.LoadScene(Constants.MAIN);
        SaveLoad.instance.SaveGame();
    }

    private void SetMoneyAmount()
    {
        // The save value is read only while the local amount is below 10. Above that, the in-scene
        // value shown after purchases is kept.
        if (moneyAmount < 10)
            moneyAmount = SaveLoad.instance.playerSaveData.playerGardenData.money;
        moneyAmountText.text = moneyAmount.ToString();
    }
    
    public void PurchaseAction()
    {
        var savedRooms = SaveLoad.instance.playerSaveData.roomData.levelInfoData;

        // Writes an entry under key activeRoomIndex+1 with item id 20+activeRoomIndex+1, creating
        // the room entry if it is missing and adding nothing twice. For example, activeRoomIndex 2
        // gives key 3 and id 23. These ids pass the itemId >= 20 filter in SetAvailableRooms.
        if (!savedRooms.ContainsKey(activeRoomIndex + 1))
        {
            savedRooms.Add(activeRoomIndex+1,new RoomInfoData
            {
                roomItems = new Dictionary<int, LevelEndRoomDataItem>
                {
                    {
                        20 + activeRoomIndex + 1, new LevelEndRoomDataItem
                        {
                            itemId = 20 + activeRoomIndex + 1,
                            itemCount = 0
                        }
                    }
                }
            });
        }
        else
        {
            if (!savedRooms[activeRoomIndex+1].roomItems.ContainsKey(20 + activeRoomIndex+1))
            {
                savedRooms[activeRoomIndex+1].roomItems.Add(20 + activeRoomIndex+1,new LevelEndRoomDataItem
                {
                    itemId = 20 + activeRoomIndex+1,
                    itemCount = 0
                });
            }
        }
        
        ContinueToHomeScreen();
    }

    private void OnItemSelected(LevelEndRoomItem item,RoomItem roomItem)
    {
        currentItem = item;
        
        itemText.text = item.itemIntro;

        choiceManager.Init();
        // roomItem may be null. In that case the choice UI is only initialised, not shown through
        // the item.
        if (roomItem != null) roomItem.SimpleAction(choiceManager.ShowUI);

        choiceManager.InitTutorial(() =>
        { 
            var savedRooms = SaveLoad.instance.playerSaveData.roomData.levelInfoData;

            // Expects PurchaseAction or earlier save data to have created this key and item id.
            // The flag is set on the save data in place.
            savedRooms[activeRoomIndex + 1].roomItems[item.itemId].doneStoryText = true;
        });
    }

    private void SetAvailableRooms()
    {
        var savedRooms = SaveLoad.instance.playerSaveData.roomData.levelInfoData;
        // Keeps saved rooms that hold any ItemPurchasable and maps each one to a room. Among its
        // entries with id >= 20, each id selects the room whose first item has that id. Aggregate
        // keeps the last match and defaults to rooms[0]. For example, ids 21 and 23 map to the
        // room whose first item id is 23.
        var purchasedRooms = savedRooms.Where(x =>
        {
            var level = x.Value;
            var purchasableItems = level.roomItems.Where(y =>
            {
                var roomItem = y.Value;
                return roomItem is ItemPurchasable;
            });
            return purchasableItems.ToList().Any();
        }).Select(t =>
        {
            var room = rooms[0];
            return (from value in t.Value.roomItems.Select(y => y.Value) where value.itemId >= 20 select rooms.First(x => x.roomItems.First().itemId == value.itemId)).Aggregate(room, (current, roomByIndex) => roomByIndex);
        }).ToArray();
        
        // With no qualifying saved room, every room is available.
        availableRooms = purchasedRooms.Length < 1 ? rooms : purchasedRooms;
    }

    private void GenerateRooms()
    {
        foreach (var roomBehaviour in availableRooms.Select((roomObject, index) =>
                     Instantiate(roomObject.room, roomHolder.position + new Vector3(roomDistance, 26f, 0),
                         Quaternion.identity).GetComponent<RoomBehaviour>()))
        {
            roomBehaviours.Add(roomBehaviour);
        }
        
        // Spaces rooms 20 units apart leftwards by index; index 2 moves -40 on x. The trailing
        // ToList in the next line forces the Select so the position assignments actually run.
        var shiftedPositions = roomBehaviours.Select((roomBehaviour, index) => roomBehaviour.transform.localPosition - new Vector3(20f, 0, 0) * index).ToList();
        shiftedPositions.Select((position, index) => roomBehaviours[index].transform.position = position).ToList();

        var activeRoomTransform = roomBehaviours[activeRoomIndex].transform;
        // Only x is reset, so the active room sits at x = 0 and keeps its height.
        activeRoomTransform.position = new Vector3(
            0,
            activeRoomTransform.position.y,
            activeRoomTransform.position.z);

        currentRoomItems = new List<LevelEndRoomItem>(currentRoom.roomItems);

        // The list copy is shallow, so this zeroes itemCount on the same item objects that
        // currentRoom.roomItems holds.
        currentRoomItems.ForEach(item => item.itemCount = 0);
        CheckRoomCompleted();
    }
    
    private void OnNavigationButtonPressed(int dir)
    {
        // Button states are updated for the target index before the move. Index bounds here depend
        // on the selector disabling buttons at either end.
        roomSelector.CheckRoomNumber(availableRooms.Length,activeRoomIndex+dir);
        MoveRooms(dir);
        activeRoomIndex += dir;
        var savedRoomIndex = SaveLoad.instance.playerSaveData.roomData.currentRoomIndex;
        // lastRoomIndex follows the active room only while it is not ahead of the saved index. For
        // example, with both at 1, moving to 2 sets both to 2.
        if (lastRoomIndex.value <= savedRoomIndex) lastRoomIndex.value = activeRoomIndex;

        SaveLoad.instance.SaveRoomData(new RoomData
        {
            currentRoomIndex = lastRoomIndex.value,
            currentItemsCount = 1,
            levelInfoData = SaveLoad.instance.playerSaveData.roomData.levelInfoData
        });
        SetRoomTitle(availableRooms[activeRoomIndex].roomName);
    }
    
    private void MoveRooms(int direction)
    {
        ScreenInTransition(() =>
        {
            // The 20-unit step matches the room spacing set in GenerateRooms, and it is applied
            // while the screen is black.
            roomHolder.position -= new Vector3(20f * direction, 0, 0);
            ScreenOutTransition();
        });
    }

    private void SetRoomTitle(string roomTitle) => roomTitleText.text = roomTitle;
}
