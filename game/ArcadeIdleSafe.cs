/*
 * Animates a safe. The door rotates open and closed, and the whole safe scales up or shrinks with
 * its lock scaled by separate tweens on the same timing.
 */
using DG.Tweening;
using UnityEngine;

public class ArcadeIdleSafe : MonoBehaviour
{
    [SerializeField] Transform safeDoor;
    [SerializeField] Transform safeDoorLock;
    float openAngle;

    public void OpenDoor(bool instant = false)
    {
        if (instant)
        {
            // The instant path also zeroes the lock's rotation, which the tweened open leaves
            // alone.
            safeDoor.localEulerAngles = new Vector3(0, 0, -375);
            safeDoorLock.localEulerAngles = new Vector3(0, 0, 0);
            return;
        }

        safeDoor.DOLocalRotate(new Vector3(0, 0, -375), .5f);
    }

    public void CloseDoor()
    {
        safeDoor.DOLocalRotate(new Vector3(0, 0, 0), .5f).OnComplete(() =>
        {
            // After closing, the lock is reparented to the door so it follows any later door
            // movement.
            safeDoorLock.parent = safeDoor;
        });
    }

    public void ScaleUp()
    {
        transform.DOScale(1f, .1f);
        safeDoorLock.DOScale(0.1246693f, .1f);
    }

    public void ScaleDown()
    {
        // Waits 0.5 s, shrinks to 0.175 over 0.3 s, then gives a small inward punch.
        transform.DOScale(.175f, .3f).SetDelay(.5f).OnComplete(() => 
        {
            transform.DOPunchScale(Vector3.one * -.01f, .25f, 1, 1f);
        });
        safeDoorLock.DOScale(0.02326179f, .3f).SetDelay(.5f);
    }
}
