using System.Collections;
using Cinemachine;
using UnityEngine;

/// <summary>
/// The gameplay camera rig: shakes, the state-based virtual camera (following a target group) and
/// the UI fill shown while the vacuum takes the cash.
/// </summary>
public class CameraScript : MonoBehaviour
{
    public CinemachineVirtualCamera vcamStateBased;
    public GameObject fillBack;

    private void Awake()
    {
        PlayerChar.cameraScript = this;
    }

    public void ShakeCamera(float duration, float strength = 1f)
    {
        StartCoroutine(Shake(duration, strength));
    }

    private IEnumerator Shake(float duration, float strength)
    {
        Vector3 start = transform.localPosition;
        for (float t = 0f; t < duration; t += Time.deltaTime)
        {
            transform.localPosition = start + Random.insideUnitSphere * (strength * 0.1f);
            yield return null;
        }
        transform.localPosition = start;
    }
}
