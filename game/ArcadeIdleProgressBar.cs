/*
 * Fills a house progress bar: the title, target and current texts, and the fill image. The amounts
 * arrive as strings, so callers do the formatting.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityCommon.Variables;

public class ArcadeIdleProgressBar : MonoBehaviour
{
    [SerializeField] TextMeshProUGUI houseTitleText;
    [SerializeField] TextMeshProUGUI targetAmountText;
    [SerializeField] TextMeshProUGUI currentAmountText;
    [SerializeField] Image fillImage;

    public void SetHouseTitle(string title)
    {
        houseTitleText.text = title;
    }

    public void SetTargetAmount(string amount)
    {
        targetAmountText.text = amount;
    }

    public void SetCurrentAmount(string amount)
    {
        currentAmountText.text = amount;
    }

    public void SetFillAmount(float ratio)
    {
        // Unity clamps fillAmount to 0–1, so 0.5 fills half the bar.
        fillImage.fillAmount = ratio;
    }
}
