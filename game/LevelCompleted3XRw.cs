using DG.Tweening;
using UnityCommon.Variables;
using UnityEngine;
using UnityEngine.UI;

public class LevelCompleted3XRw : MonoBehaviour
{
    /// <summary>
    /// Adds level coins times the slider multiplier to the stored coins, e.g. 500 + 40 × 3 = 620.
    /// The multiplier stays 0 until StopPin picks one, which would add nothing.
    /// </summary>
    public void GiveReward()
    {
        int total = this.coinAmount.Value + this.levelCoinAmount.Value * this.pinMove.GetMultiplier();
        this.coinAmount.Value = total;
        // Resets the flying-coin count and hands the new total to the coin animation through
        // shared values.
        GeneralValues.flyingAmount = 0;
        GeneralValues.currentFlyingMoney = total;
    }

    public IntVariable coinAmount;

    public IntVariable levelCoinAmount;

    [SerializeField]
    private SliderPinMove pinMove;
}
