// No value is used in this game.
public enum HouseItemType { }
