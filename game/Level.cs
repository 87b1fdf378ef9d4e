using System;
using System.Collections.Generic;
using UnityEngine;

// The level being played: its army, its ratio and super-level flag; money changes are announced through it.
public class Level : MonoBehaviour
{
    public static Action OnMoneyChanged;

    public List<ArmyMember> armyManager = new List<ArmyMember>();
    public List<GameObject> armyMembers = new List<GameObject>();
    public int globalLevelRatio;
    public bool isSuperLevel;
}
