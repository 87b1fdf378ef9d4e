/*
 * Pairs a layer mask with a distance, serializable so the Inspector can edit both.
 */
using UnityEngine;

[System.Serializable]
public class LayerCullData
{
    public LayerMask layers;
    public float distance;
}
