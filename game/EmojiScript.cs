using System.Collections;
using UnityEngine;

/// <summary>
/// An emoji pop-up: tilted by the angle give or take the variance, it grows along the scale curve,
/// pops up by popHeight (shaped by the pop-down curve) on its way to the target, then goes back to
/// the pool (inactive).
/// </summary>
public class EmojiScript : MonoBehaviour
{
    [SerializeField] private SpriteRenderer spriteRenderer;

    public void activate(Sprite sprite, float scaleStart, float scaleEnd, float rotationAngle, float angleVariance,
        AnimationCurve scaleCurve, float popHeight, AnimationCurve popDownScaleCurve, Vector3 targetPos,
        float duration, AnimationCurve targetScaleCurve)
    {
        spriteRenderer.sprite = sprite;
        transform.eulerAngles = new Vector3(0f, 0f, rotationAngle + Random.Range(-angleVariance, angleVariance));
        gameObject.SetActive(true);
        StartCoroutine(Pop(scaleStart, scaleEnd, scaleCurve, popHeight, popDownScaleCurve, targetPos, duration, targetScaleCurve));
    }

    private IEnumerator Pop(float scaleStart, float scaleEnd, AnimationCurve scaleCurve, float popHeight,
        AnimationCurve popDownScaleCurve, Vector3 targetPos, float duration, AnimationCurve targetScaleCurve)
    {
        Vector3 startPos = transform.position;
        for (float t = 0f; t < duration; t += Time.deltaTime)
        {
            float p = t / duration;
            transform.localScale = Vector3.one * Mathf.LerpUnclamped(scaleStart, scaleEnd, scaleCurve.Evaluate(p));
            transform.position = Vector3.LerpUnclamped(startPos, targetPos, targetScaleCurve.Evaluate(p))
                                 + Vector3.up * (popHeight * popDownScaleCurve.Evaluate(p));
            yield return null;
        }
        gameObject.SetActive(false);
    }
}
