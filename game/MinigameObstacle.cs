/*
 * Holds a public height and a serialized reference to a collider.
 */
using UnityEngine;

public class MinigameObstacle : MonoBehaviour
{
    public float height;
    [SerializeField]
    private Collider obstacleCollider;
}
