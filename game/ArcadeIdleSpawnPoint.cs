/*
 * Marker component whose Start and Update are empty.
 */
using UnityEngine;

public class ArcadeIdleSpawnPoint : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}
