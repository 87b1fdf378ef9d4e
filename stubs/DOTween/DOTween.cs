// Stand-in for DOTween's DOTween: creates tweens and advances every live one once per engine frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        private static readonly List<Tween> tweens = new List<Tween>();

        static DOTween()
        {
            Engine.Updated += Update;
            Engine.Resetting += Clear;
        }

        internal static void Add(Tween t) => tweens.Add(t);

        private static void Update()
        {
            int count = tweens.Count;
            for (int i = 0; i < count; i++)
            {
                Tween t = tweens[i];
                if (!t.active || t.parent != null)
                    continue;
                if (t.TargetGone)
                {
                    t.active = false;
                    continue;
                }
                try
                {
                    t.Tick(t.ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime);
                }
                catch (Exception e)
                {
                    t.active = false;
                    Engine.Report(e);
                }
            }
            tweens.RemoveAll(t => !t.active || t.parent != null);
        }

        private static void Clear()
        {
            foreach (Tween t in tweens)
                t.active = false;
            tweens.Clear();
        }

        internal static int KillTarget(object target)
        {
            int n = 0;
            foreach (Tween t in tweens.ToArray())
                if (t.active && t.parent == null && ReferenceEquals(t.target, target))
                {
                    t.DoKill(false);
                    n++;
                }
            return n;
        }

        public static Sequence Sequence() => new Sequence();

        /// <summary>
        /// Unlike DOTween, where this sets how many tweeners and sequences may run at once, here it
        /// only reserves list room and never lowers it, so it limits nothing.
        /// </summary>
        public static void SetTweensCapacity(int tweenersCapacity, int sequencesCapacity) => tweens.Capacity = Math.Max(tweens.Capacity, tweenersCapacity + sequencesCapacity);

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) => Tweener.Make(null, getter, setter, endValue, duration, Tweener.LerpFloat, Tweener.AddFloat);

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration) => Tweener.Make(null, getter, setter, endValue, duration, Tweener.LerpInt, Tweener.AddInt);

        public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration) => Tweener.Make(null, getter, setter, endValue, duration, Tweener.LerpColor);

        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration) => Tweener.Make(null, () => startValue, setter, endValue, duration, Tweener.LerpFloat);
    }
}
