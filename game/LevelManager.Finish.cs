using System;
using UnityEngine;

public partial class LevelManager
{
    // A door hands its stacks to the hands: the carried ones are destroyed, `value` new ones are made.
    public static Action<int, Vector3> OnInstantiateStack = (value, position) => GameManager.Instance.CreateStackEfficient(value, value);
    public static Action OnDestroyCarryStacks = () => GameManager.Instance.DestroyStacksOnHand(0, 0);

    public static int CurrentLevelIndex => Instance.GetCurrentLevelIndex(Instance.level.variable - 1);

    public bool IsIgnored { get; set; }

    // A skipped level moves on to the next one, as Continue does.
    private void OnEnable() => GeneralEvents.OnLevelChanged.Listeners += OnLevelChanged;
    private void OnDisable() => GeneralEvents.OnLevelChanged.Listeners -= OnLevelChanged;
    private void OnLevelChanged(object payload) => OnContinue();

    // Finish level and show end screen with buttons
    private void LevelCompletedFinish()
    {
        LevelCompletedEvent.Raise();
        CountMoney();
        Win();
        RateUs();
    }
}
