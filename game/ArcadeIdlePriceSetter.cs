/*
 * At Start, copies the generator's items into a list and keeps the one matching the generator's
 * picked item.
 */
using System.Collections.Generic;
using UnityEngine;

public class ArcadeIdlePriceSetter : MonoBehaviour
{
    [SerializeField] ArcadeIdleGenerator generator;
    List<ArcadeIdleHouseItem> items;
    ArcadeIdleHouseItem item;

    void Start()
    {
        GetPriceItems();
    }

    void GetPriceItems()
    {
        items = new List<ArcadeIdleHouseItem>(generator.Items());
        SetPrices();
    }

    /// <summary>
    /// Finds the item the generator picked.
    /// </summary>
    void SetPrices()
    {
        // Find returns null when no item in the list matches.
        item = items.Find(x => x == generator.pickListItem);
    }
}
