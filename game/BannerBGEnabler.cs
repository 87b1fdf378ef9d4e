using RollicGames;
using RollicGames.Advertisements;
using UnityCommon.Singletons;
using UnityEngine;

public class BannerBGEnabler : SingletonBehaviour<BannerBGEnabler>
{
    public GameObject bg;

    private void Awake()
    {
#if DEBUG_ADS
        bg.SetActive(true);
        return;
#endif
        AdManager.Instance.sdkInitialized.variableChanged.AddListener(BannerAction);
        BannerAction(AdManager.Instance.sdkInitialized.value);
        
    }

    private void BannerAction(bool arg0)
    {
        RollicAds.OnBannerShown += s =>
        {
            if (s == "root")
            {
                bg.SetActive(true);
            }
        };
        
        RollicAds.OnBannerDestroyed += s =>
        {
            if (s == "root")
            {
                bg.SetActive(false);
            }
        };
    }
}
