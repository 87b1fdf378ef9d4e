/*
 * Pops a money object to full size, moves it along a path after an optional delay, then shrinks it
 * and marks it available again.
 */
using UnityEngine;
using DG.Tweening;

public class ArcadeIdleMoney : MonoBehaviour
{
    public bool available;

    public void MoveMoney(Vector3[] path, float moveTime, float delay = 0f)
    {
        transform.DOScale(1f, .1f);

        transform.DOPath(path, moveTime).SetDelay(delay).OnComplete(() => 
        {
            transform.DOScale(0f, .05f);
            available = true;
        });
    }
}
