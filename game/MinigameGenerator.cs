/*
 * Holds the serialized settings for building a minigame layout: a platform, area and obstacle
 * objects, area length and count, two area colors and obstacle placement numbers, plus a public
 * list of area components.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Order -1 makes this component's Unity callbacks run before scripts at the default order.
/// </summary>
[DefaultExecutionOrder(-1)]
public class MinigameGenerator : MonoBehaviour
{
    [SerializeField]
    private Transform platform;
    [SerializeField]
    private GameObject platformArea;
    [SerializeField]
    private GameObject obstacle;
    private Vector3 startPoint;
    [SerializeField]
    private float platformAreaLength;
    [SerializeField]
    private float platformAreaCount;
    [SerializeField]
    private Color areaColor1;
    [SerializeField]
    private Color areaColor2;
    public List<MinigamePlatformArea> platformAreas;
    [SerializeField]
    private int firstObstacleArea;
    [SerializeField]
    private int constantAreaObstacleCount;
    private int constantAreaObstacleDistance;
    private bool obstacleSide;
}
