using System.Collections;
using TMPro;
using UnityEngine;

/// <summary>
/// A floating text: shown in its colour, it grows along the scale curve and flies to the target,
/// then goes back to the pool (inactive).
/// </summary>
public class CoinTextScript : MonoBehaviour
{
    [SerializeField] private TextMeshPro text;

    public void activate(string value, Color color, float scaleStart, float scaleEnd, AnimationCurve scaleCurve,
        Vector3 targetPos, float duration, AnimationCurve targetCurve)
    {
        text.text = value;
        text.color = color;
        gameObject.SetActive(true);
        StartCoroutine(Fly(scaleStart, scaleEnd, scaleCurve, targetPos, duration, targetCurve));
    }

    private IEnumerator Fly(float scaleStart, float scaleEnd, AnimationCurve scaleCurve, Vector3 targetPos,
        float duration, AnimationCurve targetCurve)
    {
        Vector3 startPos = transform.position;
        for (float t = 0f; t < duration; t += Time.deltaTime)
        {
            transform.localScale = Vector3.one * Mathf.LerpUnclamped(scaleStart, scaleEnd, scaleCurve.Evaluate(t / duration));
            transform.position = Vector3.LerpUnclamped(startPos, targetPos, targetCurve.Evaluate(t / duration));
            yield return null;
        }
        gameObject.SetActive(false);
    }
}
