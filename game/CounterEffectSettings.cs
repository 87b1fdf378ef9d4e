using UnityEngine;

/// <summary>
/// The range a pop-up's flight time is drawn from (x to y seconds).
/// </summary>
[System.Serializable]
public class CounterEffectSettings
{
    public Vector2 hitTargetDurationPositions = new Vector2(0.8f, 1.2f);
}
