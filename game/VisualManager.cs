/*
 * ins refers to whichever VisualManager ran Awake last, giving global access to shadowEffect.
 */
using UnityEngine;

// Shared visual prefabs.
public class VisualManager : MonoBehaviour
{
    public static VisualManager ins;

    public GameObject shadowEffect;

    private void Awake()
    {
        ins = this;
    }
}
