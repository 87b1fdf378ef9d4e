using TMPro;
using UnityEngine;

public class RewardAmountSetter : MonoBehaviour
{
    /// <summary>
    /// The text is "x" followed by the level coins times the multiplier, so a multiplier of 3 with
    /// 40 level coins shows " x120".
    /// </summary>
    public void SetText(int multiplier)
    {
        this.amount = this.levelCompleted.levelCoinAmount.Value * multiplier;
        this.text.text = " x" + this.amount.ToString();
    }

    [SerializeField]
    private LevelCompleted3XRw levelCompleted;

    [SerializeField]
    private TextMeshProUGUI text;

    private int amount;
}
