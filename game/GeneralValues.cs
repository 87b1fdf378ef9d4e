// Run state shared by the level-end reward widgets.
public static class GeneralValues
{
    public enum GameModes
    {
        None,
        GameStarted
    }

    /// <summary>
    /// Starts as None, the enum's first value, until it is set.
    /// </summary>
    public static GameModes gameMode;
    /// <summary>
    /// This value is not stored; it is read from LevelManager.Instance.level on each access.
    /// </summary>
    public static int currentLevel => LevelManager.Instance.level;
    public static int currentSkippedLevel;
    public static int flyingAmount;
    public static int currentFlyingMoney;
    /// <summary>
    /// Starts true, and nothing in this class resets it.
    /// </summary>
    public static bool firstTimeUpgradeIcon = true;
    public static string lastLevelCompleted3XRwMoneyMultiplier;
}
