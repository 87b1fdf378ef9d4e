using UnityEngine;

/// <summary>
/// Holds the pop-up tuning the characters read.
/// </summary>
public class EffectManager : MonoBehaviour
{
    public static EffectManager instance;
    public CharacterEffectSettings character = new CharacterEffectSettings();
    public CounterEffectSettings counter = new CounterEffectSettings();

    private void Awake()
    {
        instance = this;
    }
}
