/*
 * The JsonDerivedType tags let System.Text.Json write a discriminator such as "puzzle" and rebuild
 * the matching subclass when reading.
 */
using System;
using System.Text.Json.Serialization;

[Serializable]
[JsonDerivedType(typeof(LevelEndRoomDataItem), "item")]
[JsonDerivedType(typeof(ItemCollectible), "collectible")]
[JsonDerivedType(typeof(ItemPurchasable), "purchasable")]
[JsonDerivedType(typeof(ItemPuzzle), "puzzle")]
public class LevelEndRoomDataItem : LevelEndRoomItem
{
    public bool doneStoryText;
}
