// Stand-in for DOTween's Ease, LoopType, PathType and PathMode: the eases the game uses, with their curves.
using System;

namespace DG.Tweening
{
    /// <summary>
    /// Only these eases exist, and Linear is 0 here, while DOTween's Ease starts with Unset, so
    /// default(Ease) and cast int values differ.
    /// </summary>
    public enum Ease { Linear, InSine, OutSine, InOutSine, OutQuad, InOutQuad, OutCubic, InQuart, OutQuint, InExpo, OutExpo, InBack, OutBack }

    public enum LoopType { Restart }

    public enum PathType { Linear, CatmullRom }

    public enum PathMode { Full3D }

    internal static class EaseCurve
    {
        private const float Back = 1.70158f;

        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.InSine: return 1f - (float)Math.Cos(t * Math.PI / 2);
                case Ease.OutSine: return (float)Math.Sin(t * Math.PI / 2);
                case Ease.InOutSine: return -0.5f * ((float)Math.Cos(Math.PI * t) - 1f);
                case Ease.OutQuad: return -t * (t - 2f);
                case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : -2f * t * t + 4f * t - 1f;
                case Ease.OutCubic: t -= 1f; return t * t * t + 1f;
                case Ease.InQuart: return t * t * t * t;
                case Ease.OutQuint: t -= 1f; return t * t * t * t * t + 1f;
                case Ease.InExpo: return t <= 0f ? 0f : (float)Math.Pow(2, 10 * (t - 1f));
                case Ease.OutExpo: return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
                case Ease.InBack: return t * t * ((Back + 1f) * t - Back);
                case Ease.OutBack: t -= 1f; return t * t * ((Back + 1f) * t + Back) + 1f;
                default: return t;
            }
        }
    }
}
