/*
 * Picks the unlocked item's sprite from the couple or money list by tab, shows the panel and pops
 * the image up from zero scale; the coroutine ends as the half-second pop does, and CloseUnlock
 * hides the panel.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

// The shop's unlock view: shows the item just unlocked in a tab until the shop closes.
public class Unlock : Singleton<Unlock>
{
    [SerializeField] private GameObject unlockPanel;
    [SerializeField] private Image itemImage;
    [SerializeField] private ShopItem[] coupleItems;
    [SerializeField] private ShopItem[] moneyItems;

    public IEnumerator StartUnlock(ShopManager.TabType tab, int index)
    {
        // Any tab but Couple reads moneyItems.
        var item = tab == ShopManager.TabType.Couple ? coupleItems[index] : moneyItems[index];
        itemImage.sprite = item.itemSprite;
        unlockPanel.SetActive(true);
        itemImage.transform.localScale = Vector3.zero;
        itemImage.transform.DOScale(1f, 0.5f).SetEase(Ease.OutBack);
        yield return new WaitForSeconds(0.5f);
    }

    public void CloseUnlock()
    {
        unlockPanel.SetActive(false);
    }
}
