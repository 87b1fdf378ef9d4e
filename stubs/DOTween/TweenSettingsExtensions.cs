// Stand-in for DOTween's TweenSettingsExtensions and TweenExtensions: chained settings, callbacks, Append, Kill, Play.
namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }

        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }

        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops == 0 ? 1 : loops < 0 ? -1 : loops; return t; }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween => t.SetLoops(loops);

        public static T SetRelative<T>(this T t) where T : Tween { t.isRelative = true; return t; }

        public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target; return t; }

        // Sends the target to the given value now and tweens back to where it was.
        public static T From<T>(this T t) where T : Tweener { t.from?.Invoke(); return t; }

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }

        public static Sequence Append(this Sequence s, Tween t) { s.Add(t); return s; }
    }

    public static class TweenExtensions
    {
        // complete = true first sends a finite tween to its end, firing OnComplete.
        public static void Kill(this Tween t, bool complete = false) => t?.DoKill(complete);

        // Tweens play as soon as they are made; nothing here pauses them.
        public static T Play<T>(this T t) where T : Tween => t;
    }
}
