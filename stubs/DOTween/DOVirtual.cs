// Stand-in for DOTween's DOVirtual: delayed calls and virtual int tweens that only call back.
namespace DG.Tweening
{
    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            var t = new Tweener(null, delay) { ignoreTimeScale = ignoreTimeScale, ease = Ease.Linear };
            t.onComplete = callback;
            return t;
        }

        public static Tweener Int(int from, int to, float duration, TweenCallback<int> onVirtualUpdate)
        {
            int value = from;
            return DOTween.To(() => value, x => { value = x; onVirtualUpdate(x); }, to, duration);
        }
    }
}
