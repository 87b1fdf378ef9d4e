/*
 * Saved room progress: current room and item count, with RoomInfoData kept under int keys.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class RoomData
{
    public int currentRoomIndex;
    public int currentItemsCount;
    public Dictionary<int, RoomInfoData> levelInfoData = new Dictionary<int, RoomInfoData>();
}
