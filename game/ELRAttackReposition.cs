using UnityEngine;

/// <summary>
/// Puts the obstacle back in the pose it started in, so it can attack again.
/// </summary>
public class ELRAttackReposition : MonoBehaviour
{
    private Vector3 startPosition;
    private Quaternion startRotation;

    private void Awake()
    {
        startPosition = transform.localPosition;
        startRotation = transform.localRotation;
    }

    public void Do()
    {
        transform.localPosition = startPosition;
        transform.localRotation = startRotation;
    }
}
