/*
 * Serializable save root whose two parts always start non-null, with default values.
 */
using System;

[Serializable]
public class PlayerSaveData
{
    public PlayerGardenData playerGardenData = new PlayerGardenData();
    public RoomData roomData = new RoomData();
}
