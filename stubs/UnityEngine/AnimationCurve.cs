// Stand-in for UnityEngine.AnimationCurve and Keyframe: keys evaluated linearly between them, clamped at the ends.
using System;
using System.Linq;

namespace UnityEngine
{
    [Serializable]
    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    [Serializable]
    public class AnimationCurve
    {
        public Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys) { this.keys = keys.OrderBy(k => k.time).ToArray(); }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd) =>
            new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));

        /// <summary>
        /// Values here run straight between keys; Unity bends them along each key's tangents.
        /// </summary>
        public float Evaluate(float time)
        {
            if (keys == null || keys.Length == 0) return 0f;
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
                if (time <= keys[i].time)
                {
                    var k0 = keys[i - 1]; var k1 = keys[i];
                    float span = k1.time - k0.time;
                    return span <= 0f ? k1.value : k0.value + (k1.value - k0.value) * (time - k0.time) / span;
                }
            return keys[keys.Length - 1].value;
        }
    }
}
