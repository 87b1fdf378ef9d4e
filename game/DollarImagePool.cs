using UnityEngine;

/// <summary>
/// The bill sprites, one per dollar value.
/// </summary>
[System.Serializable]
public class DollarImagePool
{
    public Sprite[] images;
}
