// Stand-in for DOTween's shortcut extensions: tweens of Transform, RectTransform and Image values the game animates, and DOKill.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) =>
            Tweener.Make(target, () => target.position, x => target.position = x, endValue, duration, Tweener.LerpVector3, Tweener.AddVector3);

        public static Tweener DOMoveX(this Transform target, float endValue, float duration) =>
            Tweener.Make(target, () => target.position.x, x => { var p = target.position; p.x = x; target.position = p; }, endValue, duration, Tweener.LerpFloat, Tweener.AddFloat);

        public static Tweener DOMoveY(this Transform target, float endValue, float duration) =>
            Tweener.Make(target, () => target.position.y, y => { var p = target.position; p.y = y; target.position = p; }, endValue, duration, Tweener.LerpFloat, Tweener.AddFloat);

        // The callers never snap.
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
            Tweener.Make(target, () => target.localPosition, x => target.localPosition = x, endValue, duration, Tweener.LerpVector3, Tweener.AddVector3);

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration) =>
            Tweener.Make(target, () => target.localPosition.x, x => { var p = target.localPosition; p.x = x; target.localPosition = p; }, endValue, duration, Tweener.LerpFloat, Tweener.AddFloat);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            Tweener.Make(target, () => target.localScale, x => target.localScale = x, endValue, duration, Tweener.LerpVector3, Tweener.AddVector3);

        public static Tweener DOScale(this Transform target, float endValue, float duration) => target.DOScale(Vector3.one * endValue, duration);

        public static Tweener DOScaleX(this Transform target, float endValue, float duration) =>
            Tweener.Make(target, () => target.localScale.x, x => { var s = target.localScale; s.x = x; target.localScale = s; }, endValue, duration, Tweener.LerpFloat, Tweener.AddFloat);

        // Turns the shortest way to the end angles, as DOTween's default rotate mode does.
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration) =>
            Tweener.Make(target, () => target.eulerAngles, x => target.eulerAngles = x, endValue, duration, LerpAngles, Tweener.AddVector3);

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration) =>
            Tweener.Make(target, () => target.localEulerAngles, x => target.localEulerAngles = x, endValue, duration, LerpAngles, Tweener.AddVector3);

        // Scale kicks out by punch, swings back and forth (less each time, the back swings scaled by elasticity) and settles where it began.
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            int n = Math.Max(2, (int)(vibrato * duration));
            return Tweener.Make(target, () => target.localScale, x => target.localScale = x, punch, duration, (s, v, p) => s + v * Punch(p, n, elasticity));
        }

        // Moves to endValue while hopping numJumps times, each arc jumpPower high.
        public static Tweener DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration) =>
            Tweener.Make(target, () => target.position, x => target.position = x, endValue, duration, (a, b, p) =>
            {
                // Unlike DOTween, whose DOJump returns a Sequence, this is one Tweener; f is the
                // fraction through the current hop, and 4f(1-f) peaks at 1 mid-hop, e.g. two jumps
                // at p = 0.25 give f = 0.5 and the full jumpPower lift.
                float f = p * Math.Max(1, numJumps) % 1f;
                return Vector3.LerpUnclamped(a, b, p) + Vector3.up * (jumpPower * 4f * f * (1f - f));
            });

        public static Tweener DOPath(this Transform target, Vector3[] path, float duration) =>
            Tweener.Make(target, () => target.position, x => target.position = x, path[path.Length - 1], duration, (a, b, p) => PathPoint(a, path, PathType.Linear, p));

        /// <summary>
        /// pathMode, resolution and gizmoColor are ignored here: CatmullRom always samples ten
        /// points per segment, while DOTween takes that count from resolution and draws the path in
        /// gizmoColor in the editor.
        /// </summary>
        public static Tweener DOLocalPath(this Transform target, Vector3[] path, float duration, PathType pathType, PathMode pathMode, int resolution, Color? gizmoColor) =>
            Tweener.Make(target, () => target.localPosition, x => target.localPosition = x, path[path.Length - 1], duration, (a, b, p) => PathPoint(a, path, pathType, p));

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration) =>
            Tweener.Make(target, () => target.anchoredPosition, x => target.anchoredPosition = x, endValue, duration, Tweener.LerpVector2, Tweener.AddVector2);

        public static Tweener DOColor(this Image target, Color endValue, float duration) =>
            Tweener.Make(target, () => target.color, x => target.color = x, endValue, duration, Tweener.LerpColor);

        public static Tweener DOFillAmount(this Image target, float endValue, float duration) =>
            Tweener.Make(target, () => target.fillAmount, x => target.fillAmount = Math.Clamp(x, 0f, 1f), Math.Clamp(endValue, 0f, 1f), duration, Tweener.LerpFloat, Tweener.AddFloat);

        public static int DOKill(this Component target) => DOTween.KillTarget(target);

        private static Vector3 LerpAngles(Vector3 a, Vector3 b, float p) =>
            a + new Vector3(Mathf.DeltaAngle(a.x, b.x), Mathf.DeltaAngle(a.y, b.y), Mathf.DeltaAngle(a.z, b.z)) * p;

        private static float Punch(float p, int n, float elasticity)
        {
            float seg = Math.Clamp(p, 0f, 1f) * n;
            int i = Math.Min((int)seg, n - 1);
            float from = i == 0 ? 0f : PunchPoint(i - 1, n, elasticity);
            return from + (PunchPoint(i, n, elasticity) - from) * (seg - i);
        }

        private static float PunchPoint(int i, int n, float elasticity) =>
            i == n - 1 ? 0f : i == 0 ? 1f : (i % 2 == 1 ? -Math.Clamp(elasticity, 0f, 1f) : 1f) * (1f - (float)i / n);

        // Point at fraction p of the path's length; the path starts where the target was.
        private static Vector3 PathPoint(Vector3 start, Vector3[] path, PathType type, float p)
        {
            var pts = new List<Vector3> { start };
            pts.AddRange(path);
            if (type == PathType.CatmullRom)
            {
                var curve = new List<Vector3> { start };
                for (int i = 0; i < pts.Count - 1; i++)
                {
                    Vector3 p0 = pts[Math.Max(i - 1, 0)], p1 = pts[i], p2 = pts[i + 1], p3 = pts[Math.Min(i + 2, pts.Count - 1)];
                    for (int k = 1; k <= 10; k++)
                    {
                        float t = k / 10f;
                        curve.Add(0.5f * (2f * p1 + (p2 - p0) * t + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (t * t) + (3f * p1 - p0 - 3f * p2 + p3) * (t * t * t)));
                    }
                }
                pts = curve;
            }
            float total = 0f;
            for (int i = 1; i < pts.Count; i++)
                total += Vector3.Distance(pts[i - 1], pts[i]);
            float left = Math.Clamp(p, 0f, 1f) * total;
            for (int i = 1; i < pts.Count; i++)
            {
                float len = Vector3.Distance(pts[i - 1], pts[i]);
                if (left <= len && len > 0f)
                    return Vector3.LerpUnclamped(pts[i - 1], pts[i], left / len);
                left -= len;
            }
            return pts[pts.Count - 1];
        }
    }
}
