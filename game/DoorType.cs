/// <summary>
/// Five door kinds; their declared order gives them the values 0 through 4.
/// </summary>
public enum DoorType { Plus, Minus, Divide, Multi, Percentage }
