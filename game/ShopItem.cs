/*
 * A shop item asset whose lock state is the inverse of a shared unlocked flag.
 */
using UnityCommon.Variables;
using UnityEngine;
using UnityEngine.Events;

[CreateAssetMenu(fileName = "ShopItem", menuName = "ScriptableObjects/ShopItem")]
public class ShopItem : ScriptableObject
{
    public BoolVariable unlocked;
    public Sprite itemSprite;
    public Sprite itemOfferSprite;
    public Sprite itemButtonSprite;
    public Sprite itemButtonClosedSprite;

    /// <summary>
    /// Setting false unlocks the item; setting true does nothing, so this property can't lock an
    /// item again.
    /// </summary>
    public bool isLocked { get => !unlocked.Value; set { if (!value) SetUnlocked(); } }
    public bool isOffered { get; set; }

    public void SetUnlocked() { unlocked.Value = true; }
}
