/*
 * Describes one purchasable house item as a ScriptableObject asset, keeping its state in shared
 * variable assets. The setters only turn flags on, and spending accumulates in an int variable.
 */
using UnityEngine;
using UnityCommon.Variables;

[CreateAssetMenu(fileName = "ArcadeIdleItem", menuName = nameof(ArcadeIdleScript) + "/" + nameof(ArcadeIdleHouseItem))]
public class ArcadeIdleHouseItem : ScriptableObject
{
    [SerializeField] public HouseItemType itemType;
    [SerializeField] public Sprite itemSprite;
    [SerializeField] public Sprite upgradedItemSprite;
    [SerializeField] public int price;
    [SerializeField] public string itemTitle;
    [SerializeField] public BoolVariable unlocked;
    [SerializeField] public BoolVariable purchased;
    [SerializeField] public BoolVariable upgraded;
    [SerializeField] public IntVariable spentMoney;

    public void SetUnlocked() { unlocked.SetValue(true); }
    public void SetPurchased() { purchased.SetValue(true); }
    public void SetUpgraded() { upgraded.SetValue(true); }
    /// <summary>
    /// Adds to the stored total rather than replacing it, so 100 plus 50 gives 150; a negative
    /// amount lowers it.
    /// </summary>
    public void UpdateSpentMoney(int amount) { spentMoney.SetValue(spentMoney.Value + amount); }

    /// <summary>
    /// Only reads the purchased flag.
    /// </summary>
    public bool CheckItemPurchased()
    {
        return purchased.Value;
    }
}
