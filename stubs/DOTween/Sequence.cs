// Stand-in for DOTween's Sequence: a tween playing child tweens laid one after another on its timeline.
using System.Collections.Generic;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        private readonly List<Tween> children = new List<Tween>();
        private readonly List<float> starts = new List<float>();
        private float lastPos;

        internal Sequence() : base(0f, Ease.Linear) { }

        internal void Add(Tween t)
        {
            if (t == null || t == this || t.parent != null || !t.active)
                return;
            t.parent = this;
            if (t.loops < 0)
                t.loops = 1;
            children.Add(t);
            starts.Add(duration);
            duration += t.delay + t.Length;
        }

        internal override void Startup() { }

        internal override bool TargetGone => children.Exists(c => c.TargetGone);

        internal override void Apply(float p)
        {
            float pos = p * duration;
            if (pos < lastPos)
                for (int i = children.Count - 1; i >= 0; i--)
                    if (starts[i] + children[i].delay + children[i].Length > pos)
                        children[i].Rewind();
            for (int i = 0; i < children.Count; i++)
            {
                Tween c = children[i];
                float local = pos - starts[i] - c.delay;
                if (local < 0f || (c.completed && local >= c.Length))
                    continue;
                c.Goto(local < c.Length ? local : c.Length);
            }
            lastPos = pos;
        }
    }
}
