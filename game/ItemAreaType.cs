/// <summary>
/// Five item-area states, Locked through Completed, numbered 0 to 4, so Locked is the default.
/// </summary>
public enum ItemAreaType { Locked, Priced, Buy, Upgrade, Completed }
