/*
 * Shows an upgrade level held in a shared IntVariable together with the price of its next step.
 * Init stores the press callback, and AnimateButton pulses the holder before calling it.
 * SetPriceText takes a price from outside, while the two level-up methods work the price out
 * themselves as startPrice × (level − 1). Each level-up clears the disabled flag that
 * LevelStartCanvasBehaviour reads.
 */
using System;
using DG.Tweening;
using Events;
using TMPro;
using UnityCommon.Variables;
using UnityEngine;
using UnityEngine.UI;

public class IncrementalButton : MonoBehaviour
{
    [SerializeField] private IntVariable propertyValue;

    [SerializeField] private Transform buttonHolder;

    [SerializeField] private Button button;

    [SerializeField] public Button rwButton;

    [SerializeField] private GameObject defaultButton;

    [SerializeField] private GameObject rewardedButton;

    [SerializeField] private TextMeshProUGUI levelText;

    [SerializeField] private TextMeshProUGUI priceText;

    [SerializeField] private EventContext buttonPressed;
    
    [SerializeField] public int currentPrice;

    [SerializeField] private int incrementValue;

    [SerializeField] private int startPrice;
    private Action<int,bool,bool> OnButtonPressed;
    public bool stack;
    [HideInInspector] public bool disabled;

    public void Init(Action<int,bool,bool> buttonPressed)
    {
        OnButtonPressed = buttonPressed;
    }

    public void AnimateButton()
    {
        // The lambdas read this local rather than the field, so a change to currentPrice during
        // the tweens does not alter the reported value.
        var price = currentPrice;
        // Four chained 0.2 s linear scales go to 1.2, back to 1, and then repeat, so the callback
        // runs about 0.8 s after the call.
        buttonHolder.DOScale(1.2f, 0.2f).SetEase(Ease.Linear).OnComplete(() =>
        {
            buttonHolder.DOScale(1f, 0.2f).SetEase(Ease.Linear).OnComplete(() =>
            {
                buttonHolder.DOScale(1.2f, 0.2f).SetEase(Ease.Linear).OnComplete(() =>
                {
                    buttonHolder.DOScale(1f, 0.2f).SetEase(Ease.Linear).OnComplete(() =>
                    {
                        // The press is reported as not rewarded, with the price shown when pressed.
                        OnButtonPressed?.Invoke(price,false,stack);
                    });
                });
            });
        });
    }

    /// <summary>
    /// Shows the stored price beside the level held in the variable.
    /// </summary>
    public void SetPriceText(int price)
    {
        // The price is stored as given here and is not recomputed from the level with startPrice.
        currentPrice = price;
        priceText.SetText(currentPrice.ToString());
        levelText.SetText($"Level {propertyValue.value}");
    }

    public int GetCurrentPrice()
    {
        return currentPrice;
    }

    public void IncreasePropertyLevel()
    {
        // Clearing this lets CheckButtonPrice manage this button's rwButton again after
        // DisableRwButtons marked it.
        disabled = false;
        propertyValue.value += incrementValue;
        // For example, with startPrice 100 and incrementValue 1, level 3 becomes 4 and the price
        // becomes 100 × 3 = 300; at level 1 the price would be 0.
        currentPrice = startPrice * (propertyValue.value - 1);
        priceText.SetText(currentPrice.ToString());
        levelText.SetText($"Level {propertyValue.value} ");
    }

    public void IncreasePropertyLevelRw()
    {
        disabled = false;
        // The rewarded path adds twice the increment. With the same numbers, level 3 becomes 5 and
        // the price becomes 400.
        propertyValue.value += incrementValue * 2;
        currentPrice = startPrice * (propertyValue.value - 1);
        priceText.SetText(currentPrice.ToString());
        levelText.SetText($"Level {propertyValue.value} ");
    }

    public void DisableButton()
    {
    }

    public void EnableRewardedButton()
    {
    }
}
