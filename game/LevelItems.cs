/*
 * Holds an Inspector-assigned array of anchor transforms and returns it unchanged.
 */
using UnityEngine;

public class LevelItems : MonoBehaviour
{
    public Transform[] items;

    public Transform[] GetItems()
    {
        return items;
    }
}
