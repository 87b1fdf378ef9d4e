/*
 * While enabled, handles money-earned events by tweening the shared totalMoney variable up to the
 * new sum over one second. When the tween completes, the sum is saved to PlayerPrefs and written
 * back to totalMoney, and OnMoneyDoneAnimated is raised with it.
 */
using DG.Tweening;
using UnityCommon.Variables;
using UnityEngine;
using UnityEngine.UI;

public class MoneyEarnListener : MonoBehaviour
{
    private void OnEnable()
    {
        GeneralEvents.OnMoneyEarned.Listeners += this.OnMoneyEarned;
    }

    private void OnDisable()
    {
        GeneralEvents.OnMoneyEarned.Listeners -= this.OnMoneyEarned;
    }

    private void OnMoneyEarned(object obj)
    {
        // A count still running is finished first, so the new sum starts from its final total.
        this.earnTween?.Kill(true);
        // The payload must be a boxed int; e.g. 500 held plus 40 earned counts up to 540.
        int money = this.totalMoney.Value + (int)obj;
        this.earnTween = DOTween.To(() => this.totalMoney.Value, x => this.totalMoney.Value = x, money, 1f)
               .OnComplete(() => {
                   this.SetTotalMoneyAmount(money);
                   GeneralEvents.OnMoneyDoneAnimated.Raise(this.totalMoney.Value);
                   DOVirtual.DelayedCall(0.2f, delegate {
                   });
               });
    }

    private int GetTotalMoney()
    {
        return this.totalMoney.Value;
    }

    private void SetTotalMoney(int value)
    {
        // The key is the decimal string of the hash of "TotalMoney", not that word.
        PlayerPrefs.SetInt(MoneyEarnListener.HASH_TOTAL_MONEY.ToString(), value);
        this.totalMoney.Value = value;
    }

    public void SetTotalMoneyAmount(int amount)
    {
        this.SetTotalMoney(amount);
    }

    static MoneyEarnListener()
    {
        MoneyEarnListener.HASH_TOTAL_MONEY = Animator.StringToHash("TotalMoney");
    }

    public static readonly int HASH_TOTAL_MONEY;

    public IntVariable totalMoney;

    private Tween earnTween;
}
