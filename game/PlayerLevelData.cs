using UnityCommon.Variables;
using UnityEngine;

// The player's progress in the level: the life zone reached and the active room of each room slot ("A", "B").
[CreateAssetMenu]
public class PlayerLevelData : ScriptableObject
{
    public IntVariable CurrentLifeZone;
    [SerializeField] private IntVariable activeRoomA;
    [SerializeField] private IntVariable activeRoomB;

    public IntVariable GetActiveRoomIndex(string roomSlot)
    {
        return roomSlot == "A" ? activeRoomA : activeRoomB;
    }
}
