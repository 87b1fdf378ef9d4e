// Kinds of collectible the garden inventory holds; the rooms browser hands on empty lists.
public enum ItemCollectibleType { }
