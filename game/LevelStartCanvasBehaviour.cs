/*
 * Sets up the upgrade buttons at start, giving each OnButtonPressed as its callback and the saved
 * price at its own index. A press sends the price to ShopManager.CalculatePrice along with the
 * static speedPrice by reference, then CheckButtonPrice refreshes the rewarded buttons against the
 * player's money.
 */
using UnityEngine;
using System;
using GameEvents;

public class LevelStartCanvasBehaviour : MonoBehaviour
{
    [SerializeField] private IncrementalButton[] buttons;

    [SerializeField] GameObject buttonsGO;

    [SerializeField] GameObject shopButton;
    
    [SerializeField] GameObject mapButton;
    
    [SerializeField] GameObject nameButton;

    [SerializeField] private ShopManager shopManager;
    
    [SerializeField] private MapHandler mapHandler;

    void Start()
    {
        SetIncrementalButtons();
    }

    void OnButtonPressed(int price, bool fromRw, bool stack)
    {
        // Every button updates the same ShopManager.speedPrice, whichever one was pressed.
        shopManager.CalculatePrice(price, fromRw, ref ShopManager.speedPrice);
        CheckButtonPrice();
    }

    private void CheckButtonPrice()
    {
        int playerMoney = MoneyVariable.Instance.moneyVariable.value;

        foreach (var incrementalButton in buttons)
        {
            // For example, with money at 500, a price of 300 turns the rewarded button off, and a
            // price of 600 turns it on. Buttons marked disabled are left unchanged.
            if (playerMoney >= incrementalButton.GetCurrentPrice() && !incrementalButton.disabled)
            {
                incrementalButton.rwButton.interactable = false;
            }
            else if (!incrementalButton.disabled)
            {
                incrementalButton.rwButton.interactable = true;
            }
        }
    }

    private void SetIncrementalButtons()
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].Init(OnButtonPressed);
            // GameData.incrementalPrice needs at least buttons.Length entries, matched to the
            // buttons by position.
            buttons[i].SetPriceText(PersistencyManager.Instance.GameData.incrementalPrice[i]);
        }
    }

    public void DisableRwButtons()
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            // A price equal to the player's money also counts, so such buttons stay skipped by
            // CheckButtonPrice until a level-up clears the flag.
            if (buttons[i].currentPrice >= MoneyVariable.Instance.moneyVariable.value)
            {
                buttons[i].disabled = true;
            }

            buttons[i].rwButton.interactable = false;
        }
    }

    public void EnableRwButtons()
    {
    }

    public void OnShopActivated()
    {
    }

    public void OnMapActivated()
    {
    }

    public void DisableCanvas()
    {
    }
}
