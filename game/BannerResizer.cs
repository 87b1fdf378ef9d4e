/*
 * Sets this RectTransform's height on Awake from the banner width as a percentage of a 16:9 height
 * based on screen width.
 */
using RollicGames;
using RollicGames.Advertisements;
using UnityEngine;

public class BannerResizer : MonoBehaviour
{
    private void Awake()
    {
        var rt = GetComponent<RectTransform>();
        rt.sizeDelta = new Vector2(rt.sizeDelta.x, CalculateBannerHeight());
    }

    private int CalculateBannerHeight()
    {
        int aspectHeight = (int)(RollicAds.BannerWidth / (Screen.width / 9f * 16f) * 100f);
        // E.g. 140 over 1920 truncates to 7.
        if (aspectHeight == 7)
            return 120;

        return 200;
    }
}
