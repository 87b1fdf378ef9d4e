/*
 * Describes one room item: its sprites, prefab variants, price and unlock level, plus persistent
 * flags held in shared variables that the Set methods switch on. ShowItem picks a random prefab
 * variant, and ShowActiveItem spawns it at a placeholder with a shadow and the item's room effect
 * attached.
 */
using System.Linq;
using DG.Tweening;
using UnityCommon.Variables;
using UnityEngine;
using Random = UnityEngine.Random;

[CreateAssetMenu]
public class LevelEndRoomItem : ScriptableObject, IRoomItem
{
    [SerializeField] public Sprite[] itemSprites;
    [SerializeField] private Sprite[] itemBGSprites;
    [SerializeField] public GameObject[] itemPrefabs;
    [SerializeField] public int levelCountToUnlock;
    [SerializeField] public int price;
    [SerializeField] public string itemTitle;

    [SerializeField] public BoolVariable placed;
    [SerializeField] public BoolVariable unlocked;
    [SerializeField] public BoolVariable purchased;
    [SerializeField] public BoolVariable rewardedWatched;

    [SerializeField] public IntVariable activeItemIndex;

    [SerializeField] public int itemId;
    [SerializeField] public int itemCount;
    [SerializeField] public string itemIntro;
    [SerializeField] public GameObject item;
    [SerializeField] public GameObject roomBase;
    [SerializeField] public GameObject roomItem;

    public void SetPlaced()
    {
        placed.Value = true;
    }

    public void SetUnlocked()
    {
        unlocked.Value = true;
    }

    public void SetPurchased()
    {
        purchased.Value = true;
    }
    
    public void SetRewardedWatched()
    {
        rewardedWatched.Value = true;
    }
    
    public void SetActiveItemIndex(int index)
    {
        activeItemIndex.Value = index;
    }

    /// <summary>
    /// Last() throws when itemSprites is empty; the same holds for the background sprites.
    /// </summary>
    public Sprite GetUnlockSprite()
    {
        return itemSprites.Last();
    }
    
    public Sprite GetUnlockSpriteBG()
    {
        return itemBGSprites.Last();
    }

    public void ShowItem()
    {
        activeItemIndex.Value = Random.Range(0, itemPrefabs.Length);
        
        // The placeholder is matched by the name of the placed flag's asset, not by itemTitle.
        // First throws if no placeholder has that name.
        ShowActiveItem(LevelEndManager.ins.placeHolders.First(s => s.name == placed.name));
    }

    /// <summary>
    /// parent must be non-null despite the default, since its position and rotation are copied.
    /// </summary>
    public RoomItem ShowActiveItem(Transform parent = null)
    {
        var itemObject = Instantiate(itemPrefabs[activeItemIndex.Value], parent);

        itemObject.transform.position = parent.position;
        itemObject.transform.rotation = parent.rotation;
        itemObject.GetComponent<RoomItem>().levelEndRoomItem = this;
        
        // The shadow is created under the player's shadow pivot, keeping its world position, then
        // moved onto the item at local zero with unit scale.
        var shadow = Instantiate(VisualManager.ins.shadowEffect, GameManager.Instance.playerBehaviour.shadowEffectPivot, true);
        shadow.transform.parent = itemObject.transform;
        shadow.transform.localScale = Vector3.one;
        shadow.transform.localPosition = Vector3.zero;
        
        // An effect named after itemTitle must exist, or the transform access throws. From then on
        // the effect moves with the spawned item.
        LevelEndManager.ins.roomEffects.Find(s => s.name == itemTitle).transform.parent = itemObject.transform;
        
        return itemObject.GetComponent<RoomItem>();
    }

    public void HideItem(){}
}
