using System.Collections.Generic;

// Placement of the room items, by item title and room id; an item not listed keeps the plain placement.
public static class LevelConstants
{
    public static readonly Dictionary<(string, int), RoomItemParameter> RoomItemParameters = new Dictionary<(string, int), RoomItemParameter>();

    public static RoomItemParameter GetRoomItemParameter(string itemTitle, int roomIndex)
    {
        return RoomItemParameters.TryGetValue((itemTitle, roomIndex), out var parameter) ? parameter : new RoomItemParameter();
    }

    public static float GetRoomItemVerticalLocation(string itemTitle, int roomIndex)
    {
        return GetRoomItemParameter(itemTitle, roomIndex).VerticalLocation;
    }
}
