/*
 * Holds a camera, a spherical-culling flag, per-layer cull data and a distance array as
 * inspector-set fields.
 */
using System.Collections.Generic;
using UnityEngine;

public class LayerCullDistances : MonoBehaviour
{
    public Camera cam;
    public bool layerCullSpherical = false;
    public List<LayerCullData> data = new List<LayerCullData>();

    public float[] layerCullDistances;

    private void Start()
    {
    }
}
