using System;

public static class Rewarded
{
    // Shows a rewarded ad for the placement; exactly one of the callbacks answers.
    public static void Rewarded_ShowBySource(string source, Action onSuccess, Action onFail, Action onTimeout)
    {
        Debug2.Log("Rewarded requested by " + source);
        AdManager.Instance.TryShowRewarded(onSuccess, onFail, onTimeout);
    }
}
