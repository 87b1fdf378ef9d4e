// Stand-in for DOTween's Tween: the timing (delay, loops, ease) and callbacks shared by tweeners and sequences.
namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate void TweenCallback<in T>(T value);
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public abstract class Tween
    {
        internal object target;
        internal float duration, delay;
        internal int loops = 1;
        internal Ease ease;
        internal bool isRelative, ignoreTimeScale, active = true, started, completed;
        internal TweenCallback onStart, onUpdate, onComplete;
        internal Sequence parent;
        private float elapsed;
        private int loop;

        internal Tween(float duration, Ease ease)
        {
            this.duration = duration;
            this.ease = ease;
            DOTween.Add(this);
        }

        // Captures the start values (first update after the delay).
        internal abstract void Startup();

        // Sets the animated value at eased progress p of one loop.
        internal abstract void Apply(float p);

        internal virtual bool TargetGone => target is UnityEngine.Object o && o == null;

        // Time of all loops after the delay (one loop if infinite).
        internal float Length => duration * (loops < 0 ? 1 : loops);

        internal void Tick(float dt)
        {
            elapsed += dt;
            if (elapsed >= delay && Goto(elapsed - delay))
                active = false;
        }

        // Moves to time pos after the delay; true once the last loop has ended.
        internal bool Goto(float pos)
        {
            if (!started)
            {
                started = true;
                Startup();
                onStart?.Invoke();
            }
            bool done = loops >= 0 && pos >= Length;
            int idx = done ? loops - 1 : duration > 0f ? (int)(pos / duration) : 0;
            float t = done ? duration : pos - idx * duration;
            if (idx != loop)
            {
                Render(loop, duration);
                loop = idx;
            }
            Render(idx, t);
            onUpdate?.Invoke();
            if (done && !completed && active)
            {
                completed = true;
                onComplete?.Invoke();
            }
            return done;
        }

        private void Render(int idx, float t)
        {
            Apply(EaseCurve.Evaluate(ease, duration > 0f ? t / duration : 1f));
        }

        // Back to the start of the first loop (a sequence looping over its children).
        internal void Rewind()
        {
            if (started)
                Render(0, 0f);
            loop = 0;
            completed = false;
        }

        internal void DoKill(bool complete)
        {
            if (!active || parent != null)
                return;
            if (complete && loops >= 0 && !completed)
                Goto(Length);
            active = false;
        }
    }
}
