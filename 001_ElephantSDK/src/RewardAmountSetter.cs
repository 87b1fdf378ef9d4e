using TMPro;
using UnityEngine;

public class RewardAmountSetter : MonoBehaviour
{
    /// <summary>
    /// The text is "x" followed by coinAmount times the multiplier, so a multiplier of 3 with 200
    /// coins shows " x600".
    /// </summary>
    public void SetText(int multiplier)
    {
        this.amount = this.levelCompleted.coinAmount.Value * multiplier;
        this.text.text = " x" + this.amount.ToString();
    }

    [SerializeField]
    private LevelCompleted3XRw levelCompleted;

    [SerializeField]
    private TextMeshProUGUI text;

    private int amount;
}
