/*
 * Holds twenty separate float fields rather than an array, so a reader picks the field by name.
 * Each one is zero until it is set on the prefab.
 */
using UnityEngine;

// Sits on a level prefab's root: the movement speed of each of the 20 level slots.
public class LevelConfig : MonoBehaviour
{
    /// <summary>
    /// Slots are counted from 1; there is no level0 field.
    /// </summary>
    public float level1MoveSpeed;
    public float level2MoveSpeed;
    public float level3MoveSpeed;
    public float level4MoveSpeed;
    public float level5MoveSpeed;
    public float level6MoveSpeed;
    public float level7MoveSpeed;
    public float level8MoveSpeed;
    public float level9MoveSpeed;
    public float level10MoveSpeed;
    public float level11MoveSpeed;
    public float level12MoveSpeed;
    public float level13MoveSpeed;
    public float level14MoveSpeed;
    public float level15MoveSpeed;
    public float level16MoveSpeed;
    public float level17MoveSpeed;
    public float level18MoveSpeed;
    public float level19MoveSpeed;
    public float level20MoveSpeed;
}
