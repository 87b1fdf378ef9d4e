using UnityEngine;

public static class RewardedManager
{
    // Counts the rewarded ads watched and reports the level each was asked from.
    public static void ShowAds(int level)
    {
        PlayerPrefs.SetInt("RewardedWatched", PlayerPrefs.GetInt("RewardedWatched") + 1);
        Debug2.Log("Rewarded watched at level " + level);
    }
}
