// Stand-in for UnityEngine.ParticleSystem: records Play/Stop, its bursts (emission.SetBurst/GetBurst) and start colour; emits nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        [SerializeField] private List<Burst> m_Bursts = new List<Burst>();

        public Color startColor = Color.white;
        public bool isPlaying { get; private set; }

        // Stand-in read-back: how many times Play was called.
        public int PlayCount { get; private set; }

        public EmissionModule emission => new EmissionModule(this);

        public void Play() => Play(true);
        public void Play(bool withChildren) { foreach (var ps in Systems(withChildren)) { ps.isPlaying = true; ps.PlayCount++; } }
        public void Stop() => Stop(true);
        public void Stop(bool withChildren) { foreach (var ps in Systems(withChildren)) ps.isPlaying = false; }

        ParticleSystem[] Systems(bool withChildren) => withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };

        public struct EmissionModule
        {
            readonly ParticleSystem ps;
            internal EmissionModule(ParticleSystem ps) { this.ps = ps; }

            public int burstCount => ps.m_Bursts.Count;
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
            public short minCount, maxCount;
            public int cycleCount;
            public float repeatInterval;

            public Burst(float _time, short _minCount, short _maxCount, int _cycleCount, float _repeatInterval)
            {
                time = _time; minCount = _minCount; maxCount = _maxCount; cycleCount = _cycleCount; repeatInterval = _repeatInterval;
            }
        }
    }
}
