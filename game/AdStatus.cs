/*
 * Each flag property reads and writes a PlayerPrefs integer keyed by its own name, through the two
 * helpers below.
 */
using UnityEngine;

// The player's ad flags, kept in the saved preferences.
public class AdStatus
{
    public bool adOn { get { return Get("adOn", true); } set { Set("adOn", value); } }
    public bool rwAdWatched { get { return Get("rwAdWatched", false); } set { Set("rwAdWatched", value); } }
    public bool skipAds { get { return Get("skipAds", false); } set { Set("skipAds", value); } }

    private static bool Get(string key, bool defaultValue)
    {
        // Any stored value other than 1 reads as false, and an unsaved adOn reads true.
        return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
    }

    private static void Set(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }
}
