/*
 * Adds a collected flag to the room-item fields it inherits.
 */
using System;

[Serializable]
public class ItemCollectible : LevelEndRoomDataItem
{
    public bool isCollected;
}
