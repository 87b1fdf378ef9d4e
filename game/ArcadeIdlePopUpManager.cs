/*
 * Gives a single entry point to four pop-ups. Each Activate method enables its pop-up, fills in
 * the amount or image, and then slides it in. The item and house versions set only the image,
 * never the button text. The Deactivate methods just disable the object without sliding it out, so
 * the panel keeps its last position.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using UnityCommon.Variables;

public class ArcadeIdlePopUpManager : MonoBehaviour
{
    public ArcadeIdleMoneyPopUp moneyPopUp;
    public ArcadeIdlePopUp buyItemPopUp;
    public ArcadeIdlePopUp upgradeItemPopUp;
    public ArcadeIdlePopUp upgradeHousePopUp;

    public void ActivateMoneyPopUp(int amount)
    {
        moneyPopUp.gameObject.SetActive(true);

        moneyPopUp.SetMoneyAmountText(amount);
        moneyPopUp.MoveIn();
    }

    public void ActivateBuyItemPopUp(Sprite sprite)
    {
        buyItemPopUp.gameObject.SetActive(true);

        buyItemPopUp.SetImage(sprite);
        buyItemPopUp.MoveIn();
    }

    public void ActivateUpgradeItemPopUp(Sprite sprite)
    {
        upgradeItemPopUp.gameObject.SetActive(true);

        upgradeItemPopUp.SetImage(sprite);
        upgradeItemPopUp.MoveIn();
    }

    public void ActivateUpgradeHousePopUp(Sprite sprite)
    {
        upgradeHousePopUp.gameObject.SetActive(true);

        upgradeHousePopUp.SetImage(sprite);
        upgradeHousePopUp.MoveIn();
    }

    public void DeactivateMoneyPopUp()
    {
        moneyPopUp.gameObject.SetActive(false);
    }

    public void DeactivateBuyItemPopUp()
    {
        buyItemPopUp.gameObject.SetActive(false);
    }

    public void DeactivateUpgradeItemPopUp()
    {
        upgradeItemPopUp.gameObject.SetActive(false);
    }

    public void DeactivateUpgradeHousePopUp()
    {
        upgradeHousePopUp.gameObject.SetActive(false);
    }
}
