/*
 * An asset holding an array of money textures, created from its own Create menu entry.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "MoneyTextures", menuName = "Blood Splash/Money Textures", order = 1)]
public class MoneyTextureHolder : ScriptableObject
{
    public Texture2D[] moneyTextures;
}
