/// <summary>
/// None is 0, so a SwipeDirection field that was never set reads as None.
/// </summary>
public enum SwipeDirection { Left = 4, Right = 8, None = 0 }
