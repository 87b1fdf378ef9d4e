using System;
using GameEvents;
using UnityEngine;

public class JumpScript : MonoBehaviour
{
    private void Awake()
    {
        // Handler is never removed, so the event keeps a reference to this object after it is
        // destroyed.
        GameEvent.onJumpHandler += JumpEvent;
    }

    private void JumpEvent(object sender, EventArgs e)
    {
    }
}
