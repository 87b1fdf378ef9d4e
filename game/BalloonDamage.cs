using UnityEngine;

/// <summary>
/// The balloon's health; each fan hit takes one point and the balloon pops at zero.
/// </summary>
public class BalloonDamage : MonoBehaviour
{
    public bool IsGambling;
    public int health = 3;

    public void FanDamage()
    {
        health--;
        if (health <= 0)
        {
            gameObject.SetActive(false);
        }
    }
}
