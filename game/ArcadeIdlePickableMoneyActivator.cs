/*
 * Holds one public flag, activated, and nothing in this class changes it.
 */
using UnityEngine;

public class ArcadeIdlePickableMoneyActivator : MonoBehaviour
{
    public bool activated;
}
