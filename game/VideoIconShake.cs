using DG.Tweening;
using System.Linq;
using UnityEngine;

public class VideoIconShake : MonoBehaviour
{
    /// <summary>
    /// Every 0.2 seconds the scale is set to 1 plus the curve value, so a curve that stays at 0
    /// keeps the scale at 1. A second call replaces the earlier sequence.
    /// </summary>
    public void ShakeIcon()
    {
        float duration = 0.2f;
        this.shakeSeq?.Kill();
        this.shakeSeq = DOTween.Sequence();
        this.shakeSeq.Append(DOTween.To(delegate(float t) {
            this.transform.localScale = Vector3.one * (1f + this.shakeCurve.Evaluate(t));
        }, 0f, 1f, duration).SetEase(Ease.Linear)).SetLoops(-1, LoopType.Restart);
    }

    public void StopShake()
    {
        // Kill(true) completes the sequence first, then the scale is set back to exactly 1.
        this.shakeSeq.Kill(true);
        base.transform.localScale = Vector3.one;
    }

    [SerializeField]
    private AnimationCurve shakeCurve;

    private Sequence shakeSeq;
}
