using UnityEngine;

// Pauses and resumes gameplay through the time scale.
public class TimeScaleManager
{
    public static readonly TimeScaleManager Instance = new TimeScaleManager();

    public bool IsGameActive
    {
        get { return Time.timeScale > 0f; }
        set
        {
            Time.timeScale = value ? 1f : 0f;
            Debug2.Log(value ? "Game resumed" : "Game paused");
        }
    }
}
