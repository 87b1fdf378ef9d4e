/*
 * Writes a money figure into a UI text, either level money times a multiplier or the moneyAmount
 * field.
 */
using UnityEngine;
using UnityCommon.Variables;
using UnityEngine.UI;

public class ClaimMoneyAmountSetter : MonoBehaviour
{
    /// <summary>
    /// This uses the argument, not the multiplier field: 40 × 3 shows 120.
    /// </summary>
    public void SetAmountText(int multiplier)
    {
        this.moneyAmountText.text = string.Format("{0}", this.levelMoney.Value * multiplier);
    }

    public void SetAmount()
    {
        this.moneyAmountText.text = this.moneyAmount.ToString();
    }

    public IntVariable levelMoney;

    public int multiplier;

    public Text moneyAmountText;

    public int moneyAmount;
}
