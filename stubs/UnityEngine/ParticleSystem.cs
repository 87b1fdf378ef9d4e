// Stand-in for UnityEngine.ParticleSystem: records Play, its bursts (emission.SetBurst/GetBurst) and start colour; emits nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        [SerializeField] private List<Burst> m_Bursts = new List<Burst>();

        public Color startColor = Color.white;
        /// <summary>
        /// Play sets it and nothing here clears it, whereas Unity clears it when a non-looping
        /// system ends.
        /// </summary>
        public bool isPlaying { get; private set; }

        public EmissionModule emission => new EmissionModule(this);

        public void Play() { foreach (var ps in GetComponentsInChildren<ParticleSystem>(true)) ps.isPlaying = true; }

        public struct EmissionModule
        {
            readonly ParticleSystem ps;
            internal EmissionModule(ParticleSystem ps) { this.ps = ps; }

            public Burst GetBurst(int index) => ps.m_Bursts[index];

            public void SetBurst(int index, Burst burst)
            {
                while (ps.m_Bursts.Count <= index) ps.m_Bursts.Add(default);
                ps.m_Bursts[index] = burst;
            }
        }

        public struct Burst
        {
            public float time;

            /// <summary>
            /// Keeps only time; Unity keeps every argument.
            /// </summary>
            public Burst(float _time, short _minCount, short _maxCount, int _cycleCount, float _repeatInterval) { time = _time; }
        }
    }
}
