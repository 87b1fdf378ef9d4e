/// <summary>
/// None is zero, so default(SwipeDirection) means no swipe.
/// </summary>
public enum SwipeDirection { Left = -1, Right = 1, None = 0 }
