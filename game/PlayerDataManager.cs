using UnityCommon.Variables;
using UnityEngine;

// The player's money and shop unlocks, kept in the preferences.
public class PlayerDataManager : MonoBehaviour
{
    public static PlayerDataManager Ins;

    [SerializeField] private IntVariable money;
    [SerializeField] private ShopItem[] shopItems;

    // The money asset the saved values were read into: a launch reads them once, then its assets hold them.
    private static IntVariable loadedMoney;

    private static string MoneyKey => MoneyEarnListener.HASH_TOTAL_MONEY.ToString();

    private void Awake()
    {
        Ins = this;
        if (loadedMoney == money) return;
        loadedMoney = money;
        money.Value = PlayerPrefs.GetInt(MoneyKey, money.Value);
        foreach (var item in shopItems)
        {
            item.unlocked.Value = PlayerPrefs.GetInt(item.name, item.unlocked.Value ? 1 : 0) == 1;
        }
    }

    public int GetMoney()
    {
        return money.Value;
    }

    public void UpdatePlayerSaveData()
    {
        PlayerPrefs.SetInt(MoneyKey, money.Value);
        foreach (var item in shopItems)
        {
            PlayerPrefs.SetInt(item.name, item.unlocked.Value ? 1 : 0);
        }
        PlayerPrefs.Save();
    }
}
