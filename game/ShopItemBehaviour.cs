/*
 * Drives the shop button for one ShopItem asset. Init copies the item's lock state onto the lock
 * icon and picks the closed or open sprite; CloseItem and RevealItem swap that sprite without
 * touching the lock.
 */
using UnityCommon.Variables;
using UnityEngine;
using UnityEngine.UI;

public class ShopItemBehaviour : MonoBehaviour
{
    [SerializeField]
    private GameObject selectedImage;
    [SerializeField]
    private GameObject activeImage;
    [SerializeField]
    private Button itemButton;
    public Image coupleImage;
    public Image lockImage;
    [SerializeField]
    private ShopItem item;
    public int buttonPrice;

    /// <summary>
    /// This only toggles the lock icon and never changes the item's stored state.
    /// </summary>
    public bool isLocked { set { lockImage.gameObject.SetActive(value); } }

    public void Init(int index)
    {
        isLocked = item.isLocked;
        SetItemImage(item.isLocked ? item.itemButtonClosedSprite : item.itemButtonSprite);
    }

    public void CloseItem()
    {
        SetItemImage(item.itemButtonClosedSprite);
    }

    /// <summary>
    /// This shows the open sprite even while the item is locked; the lock icon stays as Init left
    /// it.
    /// </summary>
    public void RevealItem()
    {
        SetItemImage(item.itemButtonSprite);
    }

    public void Activate() { selectedImage.SetActive(true); }
    public void Deactivate() { selectedImage.SetActive(false); }
    public void SetItemImage(Sprite coupleSprite) { coupleImage.sprite = coupleSprite; }
    public void OnItemSelected() { }
    public void ReleaseItem() { }
}
