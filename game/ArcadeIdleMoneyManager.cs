/*
 * Holds one public integer, allMoney, and has no logic of its own.
 */
using UnityEngine;

public class ArcadeIdleMoneyManager : MonoBehaviour
{
    public int allMoney;
}
