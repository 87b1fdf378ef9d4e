using UnityEngine;

/// <summary>
/// Settings kept in PlayerPrefs, read with typed getters.
/// </summary>
public static class Preferences
{
    public const string Haptic = "Haptic";

    public static bool GetBool(string key, bool defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
    }
}
