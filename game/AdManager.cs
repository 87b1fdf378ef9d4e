using System;
using DG.Tweening;
using RollicGames;
using RollicGames.Advertisements;
using UnityCommon.Modules;
using UnityCommon.Singletons;
using UnityCommon.Variables;
using UnityEngine;
using Random = UnityEngine.Random;

public class AdManager : SingletonBehaviour<AdManager>
{
    private int currentLevel = 0;
    
    private readonly string _appKey;

    private readonly string[] _rewardedRichMediaAdUnits;

    public bool rewardedSuccessInEditor = true;
    public bool rewardedSimulateTimeoutInEditor = false;
    
    public BoolVariable sdkInitialized;
    
    [SerializeField] private IntVariable levelCount;

    public bool AdsOn => Prefs.adStatus.adOn;
    
    private float lastInterstitialTime;
    
    // Rewarded video ad status:
    private System.Action onRwFail;
    private System.Action onRwSuccess;
    
    private Conditional repeatCond;
    private Conditional waitCond;
    
    private void Awake()
    {
#if UNITY_EDITOR
#else
            RollicAds.DebugMode = false;
#endif
    }

    // The ads SDK here is ready at once.
    private void Start()
    {
        OnRollicAdsSdkInitialized();
    }

    private void OnRollicAdsSdkInitialized()
    {
        sdkInitialized.value = true;
        if (AdsOn)
            RollicAds.ShowBanner();
    }
    
    public void SetLastInterstitialTime()
    {
        lastInterstitialTime = Time.time;
    }

    private void OnInterstitialClosed()
    {
        SendAdjustLevelEvent("ADJUST_TOKEN_INTERSTITIAL_CLOSED");
        SetLastInterstitialTime();
    }

    private void OnRewardedClicked()
    {
    }

    private void OnRewardedClosed()
    {
        if (!Prefs.adStatus.rwAdWatched)
        {
            SendAdjustLevelEvent("ADJUST_TOKEN_REWARDED_CLOSED");
        }
    }
    
    public void ShowInterstitial()
    {
        // Only with ads on, from the activation level on, once the wait since the last one is over.
        if (!AdsOn || levelCount.Value < RCW.INTERSTITIAL_ACTIVATION_LEVEL || Time.time - lastInterstitialTime < RCW.INTERSTITIAL_WAIT_TIME)
            return;
        RollicAds.ShowInterstitial(OnInterstitialClosed);
    }
    
    public bool IsRewardedVideoAvailable()
    {
        if (Prefs.adStatus.skipAds) return false;
        return true;
    }

    public bool TryShowRewarded(Action onSuccess, Action onFail, System.Action onTimeout, float timeout = 3f)
    {
        // No ad comes while ads are skipped, so the request times out.
        if (!IsRewardedVideoAvailable())
        {
            DOVirtual.DelayedCall(timeout, onTimeout.Invoke);
            return false;
        }
        onRwSuccess = onSuccess;
        onRwFail = onFail;
        ShowRewardedNow();
        return true;
    }

    private void ShowRewardedNow()
    {
        SendAdjustLevelEvent("ADJUST_TOKEN_REWARDED_SHOWN");
        RollicAds.ShowRewarded(OnRewardedResult);
    }

    private void OnRewardedResult(RLRewardedAdResult result)
    {
        if (result == RLRewardedAdResult.Success)
        {
            if (repeatCond != null)
                repeatCond.Action(() => { });

            if (waitCond != null)
                waitCond.Action(() => { });

            if (onRwSuccess != null)
                onRwSuccess();

            SendAdjustLevelEvent("ADJUST_TOKEN_REWARDED_SUCCESS");
        }
        else
        {
            if (onRwFail != null)
                onRwFail();
            SendAdjustLevelEvent("ADJUST_TOKEN_REWARDED_FAIL");
        }

        onRwSuccess = null;
        onRwFail = null;
    }

    private void OnRewardedVideoAdOpenedEvent()
    {
    }

    private void OnRewardedVideoAdClosedEvent()
    {
    }

    private void OnInterstitialVideoAdOpenedEvent()
    {
    }

    private void OnInterstitialVideoAdClosedEvent()
    {
    }

    public void LevelCompletedEvent(int completedLevel)
    {

    }

    private void SendAdjustLevelEvent(string token)
    {
        Debug2.Log("Adjust event: " + token);
    }
}
