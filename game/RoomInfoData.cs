/*
 * Saved items of one room, each LevelEndRoomDataItem kept under an int key.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class RoomInfoData
{
    public Dictionary<int, LevelEndRoomDataItem> roomItems = new Dictionary<int, LevelEndRoomDataItem>();
}
