/*
 * A level-data ScriptableObject asset, made from the Create menu, that references an environment
 * prefab.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Level Data")]
public partial class LevelDataContainer : ScriptableObject
{
    public GameObject environmentPrefab;
}
