using System.Collections;
using UnityCommon.Variables;
using UnityEngine;

// The money multiplier of the run, and the count-up that pays the level money times a multiplier.
public class MoneyMoneyManager : Singleton<MoneyMoneyManager>
{
    public int moneyMultiplier = 1;
    [SerializeField] private IntVariable levelMoneyAmount;
    [SerializeField] private IntVariable totalMoneyAmount;

    // Adds the amount in 20 steps, one a frame.
    public IEnumerator IncreaseMoney(int multiplier)
    {
        var target = totalMoneyAmount.Value + levelMoneyAmount.Value * multiplier;
        var step = Mathf.Max(1, levelMoneyAmount.Value * multiplier / 20);
        while (totalMoneyAmount.Value < target)
        {
            totalMoneyAmount.Value = Mathf.Min(target, totalMoneyAmount.Value + step);
            yield return null;
        }
    }
}
