// Stand-in for DOTween's Tweener: animates one value through a getter and a setter.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public class Tweener : Tween
    {
        internal Action startup, from;
        internal Action<float> apply;

        internal Tweener(object target, float duration) : base(duration, Ease.OutQuad)
        {
            this.target = target;
        }

        internal override void Startup() => startup?.Invoke();

        internal override void Apply(float p) => apply?.Invoke(p);

        // The start is read on the first update after the delay (or now by From); relative ends are added to it.
        internal static Tweener Make<T>(object target, DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp, Func<T, T, T> add = null)
        {
            var tw = new Tweener(target, duration);
            T start = default, end = endValue;
            bool captured = false;
            Func<T, T> resolve = s => tw.isRelative && add != null ? add(s, endValue) : endValue;
            tw.startup = () =>
            {
                if (captured) return;
                captured = true;
                start = getter();
                end = resolve(start);
            };
            tw.from = () =>
            {
                captured = true;
                end = getter();
                start = resolve(end);
                setter(start);
            };
            tw.apply = p => setter(lerp(start, end, p));
            return tw;
        }

        internal static readonly Func<float, float, float, float> LerpFloat = (a, b, p) => a + (b - a) * p;
        internal static readonly Func<float, float, float> AddFloat = (a, b) => a + b;
        internal static readonly Func<int, int, float, int> LerpInt = (a, b, p) => (int)Math.Round(a + (b - a) * (double)p);
        internal static readonly Func<int, int, int> AddInt = (a, b) => a + b;
        internal static readonly Func<Vector3, Vector3, float, Vector3> LerpVector3 = Vector3.LerpUnclamped;
        internal static readonly Func<Vector3, Vector3, Vector3> AddVector3 = (a, b) => a + b;
        internal static readonly Func<Vector2, Vector2, float, Vector2> LerpVector2 = Vector2.LerpUnclamped;
        internal static readonly Func<Vector2, Vector2, Vector2> AddVector2 = (a, b) => a + b;
        internal static readonly Func<Color, Color, float, Color> LerpColor = (a, b, p) => new Color(a.r + (b.r - a.r) * p, a.g + (b.g - a.g) * p, a.b + (b.b - a.b) * p, a.a + (b.a - a.a) * p);
    }
}
