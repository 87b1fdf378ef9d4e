using UnityEngine;

// The touch mode kept across scenes: play, or customizing the rooms.
public class SingletonTouchController
{
    public static readonly SingletonTouchController Instance = new SingletonTouchController();

    public bool customizeActive;

    public void CustomizeActivate()
    {
        customizeActive = true;
        Debug.Log("Touch: customize mode");
    }
}
