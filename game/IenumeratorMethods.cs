/*
 * Run with StartCoroutine, DelayedAction calls the action once after a delay measured in scaled
 * time.
 */
using System;
using System.Collections;
using UnityEngine;

public static class IenumeratorMethods
{
    public static IEnumerator DelayedAction(float delay, Action action)
    {
        yield return new WaitForSeconds(delay);
        action();
    }
}
