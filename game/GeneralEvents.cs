// Game-wide notifications of money, level and the video icons.
public static class GeneralEvents
{
    /// <summary>
    /// MoneyMoneyManager.IncreaseMoney raises this with an int payload: the level money times the
    /// multiplier.
    /// </summary>
    public static readonly GeneralEvent OnMoneyEarned = new GeneralEvent();
    public static readonly GeneralEvent OnMoneyDoneAnimated = new GeneralEvent();
    /// <summary>
    /// LevelManager subscribes while it is enabled and calls OnContinue on each raise.
    /// </summary>
    public static readonly GeneralEvent OnLevelChanged = new GeneralEvent();
    public static readonly GeneralEvent OnFirstVideoIconReady = new GeneralEvent();
    public static readonly GeneralEvent OnRewardedIconReady = new GeneralEvent();
}
