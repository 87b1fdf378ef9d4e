using System.Collections.Generic;
using UnityEngine;

// The level-end rooms: where room items are placed, their effects and bases (matched by name), and the active room (0 is "A").
public class LevelEndManager : MonoBehaviour
{
    public static LevelEndManager ins;

    public List<Transform> placeHolders;
    public List<GameObject> roomEffects;
    public List<GameObject> roomBases;
    public int activeIndex;

    private void Awake()
    {
        ins = this;
    }
}
