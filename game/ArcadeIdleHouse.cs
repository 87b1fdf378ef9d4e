/*
 * Describes one house as a ScriptableObject asset: a main item, side items, map and house sprites,
 * a title, an index, two sale prices, a prefab, and two shared flags. The two setters only ever
 * set their flag to true.
 */
using UnityEngine;
using UnityCommon.Variables;

[CreateAssetMenu(fileName = "ArcadeIdleHouse", menuName = nameof(ArcadeIdleScript) + "/" + nameof(ArcadeIdleHouse))]
public class ArcadeIdleHouse : ScriptableObject
{
    public ArcadeIdleHouseItem mainItem;
    public ArcadeIdleHouseItem[] sideItems;
    public Sprite houseMapSprite;
    public Sprite houseSprite;
    public Sprite nextHouseSprite;
    public string houseTitle;
    public int index;
    public int sellPrice;
    public int sellPriceRW;
    [SerializeField] public GameObject housePrefab;
    [SerializeField] public BoolVariable houseCompleted;
    [SerializeField] public BoolVariable houseSold;

    public void SetRoomCompleted() { houseCompleted.SetValue(true); }
    public void SetHouseSold() { houseSold.SetValue(true); }
}
