using UnityEngine;

/// <summary>
/// The player's running trick combo and the least combo that counts.
/// </summary>
public class ComboHandlerScript : MonoBehaviour
{
    public float currentCombo;
    public int minimumCombonecessaryToCombo;
}
