using System;
using Lean.Pool;
using UnityEngine;

/// <summary>
/// Returns a pooled object to its pool after a delay, then runs the follow-up.
/// </summary>
public class PoolsScript : Singleton<PoolsScript>
{
    public void DespawnDelayed(GameObject obj, float delay, Action onDespawned)
    {
        StartCoroutine(IenumeratorMethods.DelayedAction(delay, () =>
        {
            LeanPool.Despawn(obj);
            onDespawned();
        }));
    }
}
