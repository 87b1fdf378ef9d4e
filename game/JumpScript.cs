/*
 * Subscribes a handler to the game manager's jump event during Awake.
 */
using System;
using UnityEngine;

public class JumpScript : MonoBehaviour
{
    private void Awake()
    {
        GameManager.Instance.JumpEvent += JumpEvent;
    }

    private void JumpEvent(object sender, EventArgs e)
    {
    }
}
