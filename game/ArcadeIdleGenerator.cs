using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Picks the next house item to offer: the first one not yet purchased.
public class ArcadeIdleGenerator : MonoBehaviour
{
    public ArcadeIdleHouse[] houses;
    public ArcadeIdleHouseItem pickListItem;

    private void Awake()
    {
        pickListItem = Items().FirstOrDefault(x => !x.CheckItemPurchased());
    }

    public IEnumerable<ArcadeIdleHouseItem> Items()
    {
        return houses.SelectMany(h => h.sideItems.Prepend(h.mainItem));
    }
}
