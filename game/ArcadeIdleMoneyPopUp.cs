/*
 * Runs a money pop-up that shows an amount as text and slides its panel between its resting anchor
 * and a spot 400 units below.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using UnityCommon.Variables;

public class ArcadeIdleMoneyPopUp : MonoBehaviour
{
    [SerializeField] TextMeshProUGUI moneyAmountText;
    [SerializeField] RectTransform popUp;

    #region Money

    public void SetMoneyAmountText(int amount)
    {
        moneyAmountText.text = amount.ToString();
    }

    #endregion Money

    #region PopUp

    public void MoveIn()
    {
        popUp.DOAnchorPos(Vector2.zero, .25f);
    }

    public void MoveOut()
    {
        popUp.DOAnchorPos(new Vector2(0f, -400f), .25f);
    }

    #endregion PopUp
}
