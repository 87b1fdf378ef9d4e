using System.Collections;
using UnityCommon.Variables;
using UnityEngine;

// The money multiplier of the run, and the pay-out of the level money times a multiplier.
public class MoneyMoneyManager : Singleton<MoneyMoneyManager>
{
    public int moneyMultiplier = 1;
    [SerializeField] private IntVariable levelMoneyAmount;

    // Announces the money earned; MoneyEarnListener counts the total up to it and saves it.
    public IEnumerator IncreaseMoney(int multiplier)
    {
        GeneralEvents.OnMoneyEarned.Raise(levelMoneyAmount.Value * multiplier);
        yield break;
    }
}
