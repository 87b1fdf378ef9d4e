using UnityEngine;

/// <summary>
/// Marks the player's balloon, the only object the fan reacts to.
/// </summary>
public class PlayerScript : MonoBehaviour
{
}
