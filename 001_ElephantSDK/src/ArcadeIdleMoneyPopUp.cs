using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using UnityCommon.Variables;

/// <summary>
/// Slide-in pop-up that shows a money amount.
/// </summary>
public class ArcadeIdleMoneyPopUp : MonoBehaviour
{
    [SerializeField] TextMeshProUGUI moneyAmountText;
    [SerializeField] RectTransform popUp;

    #region Money

    public void SetMoneyAmountText(int amount)
    {
        // Appends to the existing text rather than replacing it, so repeated calls accumulate
        // digits.
        moneyAmountText.text += amount;
    }

    #endregion Money

    #region PopUp

    public void MoveIn()
    {
        popUp.DOAnchorPos(Vector2.zero, .25f);
    }

    public void MoveOut()
    {
        // Parks the pop-up 400 units below its anchor, off screen.
        popUp.DOAnchorPos(new Vector2(0f, -400f), .25f);
    }

    #endregion PopUp
}
