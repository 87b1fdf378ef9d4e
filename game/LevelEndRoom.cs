/*
 * Groups a room's items with a completed flag. The index helpers find the room's last unplaced
 * item and last placed item by their placed flags.
 */
using System.Collections.Generic;
using System.Linq;
using UnityCommon.Variables;
using UnityEngine;

[CreateAssetMenu]
public class LevelEndRoom : ScriptableObject
{
    public LevelEndRoomItem[] items;
    public List<LevelEndRoomItem> placedItems;
    [SerializeField] public GameObject roomBasePrefab;
    public int unlockedItemIndex;
    public string roomName;
    public List<LevelEndRoomItem> roomItems = new List<LevelEndRoomItem>();
    public GameObject room;

    [SerializeField] public BoolVariable roomCompleted;

    /// <summary>
    /// Returns -1 once all items are placed. With placed flags [true, true, false, false], it
    /// returns 3.
    /// </summary>
    public int GetUnlockedItemIndex()
    {
        return System.Array.IndexOf(items, items.LastOrDefault((s) => s.placed.Value == false));
    }
    
    public int GetLastPlacetItemIndex()
    {
        return System.Array.LastIndexOf(items, items.LastOrDefault((s) => s.placed.Value));
    }

    public void SetRoomCompleted()
    {
        roomCompleted.Value = true;
    }
}
