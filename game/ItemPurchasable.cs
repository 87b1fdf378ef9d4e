/*
 * Adds an integer price field to the room-item data it inherits.
 */
using System;

[Serializable]
public class ItemPurchasable : LevelEndRoomDataItem
{
    public int priceDependant;
}
