/// <summary>
/// Free is zero, so new or unset items default to Free.
/// </summary>
public enum PlacedItemType { Free, Priced, Rewarded }
