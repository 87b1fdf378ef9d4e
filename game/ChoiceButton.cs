/*
 * Holds a choice type for one button, with private actions for paying the price and for a rewarded
 * ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChoiceButton : MonoBehaviour
{
    private ChoiceType buttonType;

    private void PriceAction() { }
    private void RewardedAction() { }
}
