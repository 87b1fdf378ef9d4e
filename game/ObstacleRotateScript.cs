/*
 * Component with an Inspector-set float speed, an isSlowingDown flag, readonly amplifier and
 * duration floats, and a public TurnOff method.
 */
using UnityEngine;

public class ObstacleRotateScript : MonoBehaviour
{
    [SerializeField] private float speed;
    private readonly float speedAmplifier;
    private bool isSlowingDown;
    private readonly float slowDownDuration;

    // Update is called once per frame
    void Update()
    {
    }

    public void TurnOff()
    {
    }
}
