/*
 * Caches its Renderer on Awake; Start does nothing.
 */
using UnityEngine;

public class PlatformScript : MonoBehaviour
{
    private Renderer rend;
    private void Awake()
    {
        rend = GetComponent<Renderer>();
    }

    private void Start()
    {
    }
}
