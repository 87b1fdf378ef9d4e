/*
 * Runs a two-tab shop of couple items and money items that can be bought with player money,
 * unlocked through a reward path, or offered for free after the shop closes. Tab and selection
 * handlers write the shared activeCoupleIndex and activeMoneyIndex and set activeTabType, and
 * every unlock path reads these to decide which item to unlock. Unlocking clears the item's flags,
 * starts the Unlock coroutine and then calls CheckUnlockedItemCount, which hides a tab once all of
 * its items are unlocked and forces the other tab. CloseShop picks a category at random and may
 * mark one locked item as offered and show the offer panel. When SetItems later finds the selected
 * item both locked and offered, it unlocks that item through OfferedItemUnlocked.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;
using Cinemachine;
using TMPro;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityCommon.Variables;


public class ShopManager : MonoBehaviour
{
    [SerializeField] private GameObject shopCanvas;
    
    /// <summary>
    /// Activated by GetRandomCouple or GetRandomMoney and given the offered item's name.
    /// </summary>
    [SerializeField] private OfferPanel offerPanel;
    
    /// <summary>
    /// Indexes the item and button arrays of each tab together, so coupleItems and coupleButtons,
    /// and likewise moneyItems and moneyButtons, must line up item for item.
    /// </summary>
    [SerializeField] private IntVariable activeCoupleIndex;
    [SerializeField] private IntVariable activeMoneyIndex;
    
    [SerializeField] ShopTabButton coupleTab;              //couple tab button
    [SerializeField] ShopTabButton moneyTab;               //money tab button

    [SerializeField] GameObject coupleGrid;                //grid for couple items
    [SerializeField] GameObject moneyGrid;                 //grid for money items

    [SerializeField] Image coupleDisplayImage;
    [SerializeField] Image moneyDisplayImage;

    [SerializeField] ShopItem[] coupleItems;
    [SerializeField] ShopItem[] moneyItems;

    [SerializeField] ShopItemBehaviour[] coupleButtons;            //control for all the couple buttons
    [SerializeField] ShopItemBehaviour[] moneyButtons;             //control for all the money buttons

    /// <summary>
    /// Each entry must carry a BuyButton component, which ActivateButtons and DeactivateButtons
    /// fetch with GetComponent.
    /// </summary>
    [SerializeField] Button[] purchaseButtons;            //control for all the purchase buttons
    
    [SerializeField] Sprite closedCouple;
    [SerializeField] Sprite closedMoney;
    
    [SerializeField] TextMeshProUGUI shopTitle;
   
    [SerializeField] TextMeshProUGUI buttonPriceText;      //control for the button price
    [SerializeField] TextMeshProUGUI moneyAmountText;      //control for the player's current amount of money

    /// <summary>
    /// Offers are made only when this value is above 2.
    /// </summary>
    [SerializeField] IntVariable sessionFirstLevel;        //int to check how many sessions the player has completed

    #region Variables

    int offerIndex;

    public enum TabType
    {
        Couple,
        Money
    }

    /// <summary>
    /// Decides which list every unlock applies to; set by the tab handlers and also by
    /// CheckUnlockedItemCount when it forces a tab.
    /// </summary>
    TabType activeTabType;

    int buttonPrice;

    public static int speedPrice;
    #endregion

    #region Unity Functions

    void Start()
    {
        Init();
    }

    #endregion
    
    #region Shop Functions

    /// <summary>
    /// Puts the shop on the couple tab. Each button gets its own index, and all buttons are
    /// deactivated before any is highlighted.
    /// </summary>
    public void Init()
    {
        // The money highlight below reads this value, so money button 2 is the one activated.
        activeMoneyIndex.SetValue(2);
        
        coupleGrid.SetActive(true);
        moneyGrid.SetActive(false);
        
        shopTitle.text = "CHARACTERS";
        
        for (var i = 0; i < coupleButtons.Length; i++)
        {
            coupleButtons[i].Init(i);
        }
        
        for (var i = 0; i < moneyButtons.Length; i++)
        {
            moneyButtons[i].Init(i);
        }
        
        coupleTab.OnSelected();
        moneyTab.OnDeselected();
        
        // Must come before the two Activate calls, or the highlighted buttons would be switched
        // off again.
        DeactivateAllItems();
        
        coupleButtons[activeCoupleIndex.Value].Activate();
        moneyButtons[activeMoneyIndex.Value].Activate();

        activeTabType = TabType.Couple;

        // Runs while the money index is still 2, so any SetItems this triggers reads that value.
        CheckUnlockedItemCount();
        SetMoneyAmount();

        // After setup both selections point at item 0, so an unlock without a new selection
        // targets item 0 of the active tab.
        activeMoneyIndex.SetValue(0);
        activeCoupleIndex.SetValue(0);
    }

    /// <summary>
    /// Writes the shared index directly, without the locked and offered checks that
    /// OnCoupleSelected applies.
    /// </summary>
    public void SetActiveCoupleIndex(int index)
    {
        activeCoupleIndex.SetValue(index);
    }
    
    public void SetActiveMoneyIndex(int index)
    {
        activeMoneyIndex.SetValue(index);
    }
    
    void DeactivateAllItems()
    {
        for (var i = 0; i < coupleButtons.Length; i++)
        {
            coupleButtons[i].Deactivate();
        }
        
        for (var i = 0; i < moneyButtons.Length; i++)
        {
            moneyButtons[i].Deactivate();
        }
    }

    public void OnCoupleTabSelected()
    {
        coupleTab.OnSelected();
        moneyTab.OnDeselected();

        moneyGrid.SetActive(false);
        coupleGrid.SetActive(true);
        shopTitle.text = "CHARACTERS";
        
        activeTabType = TabType.Couple;

        SwitchDisplayImage(closedCouple);
        SetItems();
    }

    public void OnMoneyTabSelected()
    {
        coupleTab.OnDeselected();
        moneyTab.OnSelected();

        moneyGrid.SetActive(true);
        coupleGrid.SetActive(false);
        shopTitle.text = "MONEY";

        activeTabType = TabType.Money;
        
        SwitchDisplayImage(closedMoney);
        SetItems();
    }

    /// <summary>
    /// Applies the active tab's selected item. If it is locked and offered, it is unlocked for
    /// free. If it is only locked, its button is re-initialized and highlighted and the other tab's
    /// selected button is deactivated. If it is already owned, CloseShop runs, which may raise a
    /// new offer.
    /// </summary>
    void SetItems()
    {
        if (activeTabType == TabType.Couple)
        {
            if (coupleItems[activeCoupleIndex.Value].isLocked && coupleItems[activeCoupleIndex.Value].isOffered)
            {
                OfferedItemUnlocked();
            }
            else if (coupleItems[activeCoupleIndex.Value].isLocked)
            {
                coupleButtons[activeCoupleIndex.Value].Init(activeCoupleIndex.Value);
                coupleButtons[activeCoupleIndex.Value].Activate();
                moneyButtons[activeMoneyIndex.Value].Deactivate();
            }
            else
            {
                CloseShop();
            }
        }
        else
        {
            if (moneyItems[activeMoneyIndex.Value].isLocked && moneyItems[activeMoneyIndex.Value].isOffered)
            {
                OfferedItemUnlocked();
            }
            else if (moneyItems[activeMoneyIndex.Value].isLocked)
            {
                moneyButtons[activeMoneyIndex.Value].Init(activeMoneyIndex.Value);
                moneyButtons[activeMoneyIndex.Value].Activate();
                coupleButtons[activeCoupleIndex.Value].Deactivate();     
            }
            else
            {  
                CloseShop();
            }
        }
    }

    /// <summary>
    /// Only a locked item that is not offered becomes the selection. A locked offered item is
    /// ignored, and an owned item closes the shop. Example: index 3 locked and not offered sets the
    /// couple index to 3 and highlights button 3.
    /// </summary>
    public void OnCoupleSelected(int index)
    {
        if (coupleItems[index].isLocked && !coupleItems[index].isOffered)
        {
            activeCoupleIndex.SetValue(index);
            
            coupleButtons[index].Activate();
            moneyButtons[activeMoneyIndex.Value].Deactivate();
        }
        else if (!coupleItems[index].isLocked)
        {
            CloseShop();
        }
    }

    /// <summary>
    /// Same rules as OnCoupleSelected, applied to the money list.
    /// </summary>
    public void OnMoneySelected(int index)
    {
        if (moneyItems[index].isLocked && !moneyItems[index].isOffered)
        {
            activeMoneyIndex.SetValue(index);
            
            moneyButtons[index].Activate();
            coupleButtons[activeCoupleIndex.Value].Deactivate();
        }
        else if (!moneyItems[index].isLocked)
        {
            CloseShop();
        }
    }

    /// <summary>
    /// An unlocked count at or above Length means every item in that list is unlocked, which also
    /// holds for an empty list. Example: 5 couple items all unlocked gives 5 &gt;= 5, so the couple
    /// tab is hidden and money is forced. If both lists are complete, the money check runs second
    /// and the couple tab ends up selected.
    /// </summary>
    void CheckUnlockedItemCount()
    {
        if (coupleItems.Count(c => c.isLocked == false) >= coupleItems.Length)
        {
            coupleTab.gameObject.SetActive(false);
            moneyTab.OnSelected();
            moneyGrid.SetActive(true);
            coupleGrid.SetActive(false);
            shopTitle.text = "MONEY";

            activeTabType = TabType.Money;
            
            SwitchDisplayImage(closedMoney);
            SetItems();
        }
        else
        {
            coupleTab.gameObject.SetActive(true); 
        }

        if (moneyItems.Count(c => c.isLocked == false) >= moneyItems.Length)
        {
            moneyTab.gameObject.SetActive(false);
            coupleTab.OnSelected();
            moneyGrid.SetActive(false);
            coupleGrid.SetActive(true);
            shopTitle.text = "CHARACTERS";

            activeTabType = TabType.Couple;
            
            SwitchDisplayImage(closedCouple);
            SetItems();
        }
        else
        {
            moneyTab.gameObject.SetActive(true); 
        }
    }

    /// <summary>
    /// Both display images always show the same sprite, whichever tab is open.
    /// </summary>
    void SwitchDisplayImage(Sprite sprite)
    {
        coupleDisplayImage.sprite = sprite;
        moneyDisplayImage.sprite = sprite;
    }

    /// <summary>
    /// Buys the selected item when the player's money reaches the selected button's price, and
    /// otherwise only logs. No money is subtracted in this method. Player data is saved afterwards
    /// only on the couple path.
    /// </summary>
    public void OnItemUnlock()
    {
        if (activeTabType == TabType.Couple)
        {
            if (PlayerDataManager.Ins.GetMoney() >= coupleButtons[activeCoupleIndex.Value].buttonPrice)
            {
                UnlockCouple(activeCoupleIndex.Value);

                PlayerDataManager.Ins.UpdatePlayerSaveData();
            }
            else
            {
                Debug.Log("shortage in money");
            }
        }
        else
        {
            if (PlayerDataManager.Ins.GetMoney() >= moneyButtons[activeMoneyIndex.Value].buttonPrice)
            {
                UnlockMoney(activeMoneyIndex.Value);
            }
            else
            {
                Debug.Log("shortage in money");
            }
        }
    }
    
    /// <summary>
    /// Reward path: unlocks the selected item with no money check.
    /// </summary>
    public void OnRewardedItemUnlock()
    {
        if (activeTabType == TabType.Couple)
        {
            UnlockCouple(activeCoupleIndex.Value);
        }
        else
        {
            UnlockMoney(activeMoneyIndex.Value);
        }
    }

    /// <summary>
    /// Item flags are cleared at activeCoupleIndex while the button and coroutine use index. The
    /// callers shown pass activeCoupleIndex.Value, so both refer to the same item.
    /// </summary>
    void UnlockCouple(int index)
    {
        coupleItems[activeCoupleIndex.Value].isLocked = false;
        
        coupleButtons[index].isLocked = false;

        // Clearing the offer flag keeps a bought item from being treated later as an offered one.
        coupleItems[activeCoupleIndex.Value].isOffered = false;

        
        // The coroutine runs on this component, so deactivating this GameObject would stop it.
        StartCoroutine(Unlock.Instance.StartUnlock(activeTabType, index));  //unlock couple

        // Re-checked after every unlock so that a completed tab is hidden right away.
        CheckUnlockedItemCount();
    }

    void UnlockMoney(int index)
    {
        moneyItems[activeMoneyIndex.Value].isLocked = false;
        
        moneyButtons[index].isLocked = false;

        moneyItems[activeMoneyIndex.Value].isOffered = false;


        StartCoroutine(Unlock.Instance.StartUnlock(activeTabType, index));  //unlock money

        CheckUnlockedItemCount();
    }

    public void ActivateButtons()
    {
        for(var i = 0; i < purchaseButtons.Length; i++)
        {
            purchaseButtons[i].gameObject.GetComponent<BuyButton>().Activate();
        }
    }

    public void DeactivateButtons()
    {
        for (var i = 0; i < purchaseButtons.Length; i++)
        {
            purchaseButtons[i].gameObject.GetComponent<BuyButton>().DeActivate();
        }
    }

    public void CloseButtons()
    {
        for (var i = 0; i < coupleButtons.Length; i++)
        {
            coupleButtons[i].CloseItem();
        }
        
        for (var i = 0; i < moneyButtons.Length; i++)
        {
            moneyButtons[i].CloseItem();
        }
    }
    
    /// <summary>
    /// Reveals every item in both grids, then restores the closed sprite that matches the current
    /// tab.
    /// </summary>
    public void OpenButtons()
    {
        for (var i = 0; i < coupleButtons.Length; i++)
        {
            coupleButtons[i].RevealItem();
        }
        
        for (var i = 0; i < moneyButtons.Length; i++)
        {
            moneyButtons[i].RevealItem();
        }
        
        SwitchDisplayImage(activeTabType == TabType.Couple ? closedCouple : closedMoney);
    }

    /// <summary>
    /// Enables all purchase buttons when money reaches buttonPrice, and disables them otherwise.
    /// </summary>
    void CheckMoney()
    {
        if (PlayerDataManager.Ins.GetMoney() >= buttonPrice)
        {
            ActivateButtons();
        }
        else
        {
            DeactivateButtons();
        }
    }

    /// <summary>
    /// Shows the player's current money, read from PlayerDataManager, in the money label.
    /// </summary>
    void SetMoneyAmount(int amount = 0)
    {
        moneyAmountText.text = PlayerDataManager.Ins.GetMoney().ToString();
    }
    
    // An upgrade bought with coins costs its price; the speed bonus follows the price paid or watched for.
    public void CalculatePrice(int price, bool fromRw, ref int speedPrice)
    {
        // Example: price 50 with fromRw false takes 50 from the money variable and writes 50 to
        // the ref argument.
        if (!fromRw)
        {
            MoneyVariable.Instance.moneyVariable.Value -= price;
        }
        speedPrice = price;
    }

    /// <summary>
    /// Each roll is an int from 0 to 99, since Random.Range excludes its upper bound for ints. Ties
    /// go to couples. Example: rolls 40 and 40 pick couples, and 10 and 70 pick money. The result
    /// of the chosen method is not used, so there is no fallback to the other category.
    /// </summary>
    public void CloseShop()
    {
        offerIndex = -1;

        Unlock.Instance.CloseUnlock();

        var coupleRoll = UnityEngine.Random.Range(0, 100);
        var moneyRoll = UnityEngine.Random.Range(0, 100);
        
        if (coupleRoll >= moneyRoll)
        {
            GetRandomCouple();
        }
        else
        {
            GetRandomMoney();
        }
    }

    /// <summary>
    /// Candidates are items that are locked and not yet offered. An offer is made only after more
    /// than two sessions and only while no couple item is already offered, so at most one couple
    /// offer stands at a time. Returns true when the panel is shown. Example: items 1 and 4 are
    /// candidates and Range(0, 2) returns 1, so item 4 is offered.
    /// </summary>
    bool GetRandomCouple()
    {
        List<int> lockedIndexes = new List<int>();
        
        for (var i = 0; i < coupleItems.Length; i++)
        {
            if (coupleItems[i].isLocked && !coupleItems[i].isOffered)
            {
                lockedIndexes.Add(i);
            }
        }
        
        if (lockedIndexes.Count > 0)
        {
            var pickedIndex = UnityEngine.Random.Range(0, lockedIndexes.Count);
        
            var anyOffered = coupleItems.Any(c => c.isOffered);
        
            if (sessionFirstLevel.Value > 2 && !anyOffered)
            {
                coupleItems[lockedIndexes[pickedIndex]].isOffered = true;
        
                offerPanel.gameObject.SetActive(true);
                offerPanel.Init(coupleItems[lockedIndexes[pickedIndex]].name); 

                return true;
            }
                
            return false;
        }
        
        return false;
    }
    
    /// <summary>
    /// Same selection and offer rules as GetRandomCouple, applied to the money list.
    /// </summary>
    bool GetRandomMoney()
    {
        List<int> lockedIndexes = new List<int>();
        
        for (var i = 0; i < moneyItems.Length; i++)
        {
            if (moneyItems[i].isLocked && !moneyItems[i].isOffered)
            {
                lockedIndexes.Add(i);
            }
        }
        
        if (lockedIndexes.Count > 0)
        {
            var pickedIndex = UnityEngine.Random.Range(0, lockedIndexes.Count);
        
            var anyOffered = moneyItems.Any(c => c.isOffered);
        
            if (sessionFirstLevel.Value > 2 && !anyOffered)
            {
                moneyItems[lockedIndexes[pickedIndex]].isOffered = true;
        
                offerPanel.gameObject.SetActive(true);
                offerPanel.Init(moneyItems[lockedIndexes[pickedIndex]].name); 

                return true;
            }
                
            return false;
        }
        
        return false;
    }

    public void ShowOffer()
    {
        offerPanel.Show();
    }

    /// <summary>
    /// Unlocks the selected item of the current tab for free, then withdraws any other pending
    /// offers in both lists. The coroutine receives the tab and the index of the item just
    /// unlocked.
    /// </summary>
    public void OfferedItemUnlocked()
    {
        var currentTab = activeTabType;

        if (activeTabType == TabType.Couple)
        {
            coupleItems[activeCoupleIndex.Value].isOffered = false;
            coupleItems[activeCoupleIndex.Value].isLocked = false;
        }
        else if (activeTabType == TabType.Money)
        {
            moneyItems[activeMoneyIndex.Value].isOffered = false;
            moneyItems[activeMoneyIndex.Value].isLocked = false;
        }
        
        // Clearing isOffered on every locked item leaves no offer standing, so GetRandomCouple and
        // GetRandomMoney can offer again.
        for (var i = 0; i < coupleItems.Length; i++)
        {
            if (coupleItems[i].isLocked)
            {
                coupleItems[i].isOffered = false;
            }
        }
            
        for (var i = 0; i < moneyItems.Length; i++)
        {
            if (moneyItems[i].isLocked)
            {
                moneyItems[i].isOffered = false;
            }
        }

        StartCoroutine(Unlock.Instance.StartUnlock(currentTab, currentTab == TabType.Couple ? activeCoupleIndex.Value : activeMoneyIndex.Value));

        CheckUnlockedItemCount();
    }
    #endregion
}
