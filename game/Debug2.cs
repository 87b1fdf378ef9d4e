/*
 * Forwards a message to Unity's Debug.Log and adds nothing to it.
 */
using UnityEngine;

public static class Debug2
{
    public static void Log(object message)
    {
        Debug.Log(message);
    }
}
