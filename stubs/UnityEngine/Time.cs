// Stand-in for UnityEngine.Time: frame clock advanced by Engine.Step (1/60 s per frame, scaled by timeScale).
namespace UnityEngine
{
    public static class Time
    {
        internal static double s_Time;
        static float s_TimeScale = 1f;

        public static float timeScale { get => s_TimeScale; set => s_TimeScale = value < 0f ? 0f : value; }
        public static float deltaTime => s_TimeScale / 60f;
        public static float unscaledDeltaTime => 1f / 60f;
        public static float time => (float)s_Time;
        public static int frameCount { get; private set; }

        internal static void Advance()
        {
            frameCount++;
            s_Time += s_TimeScale / 60.0;
        }

        internal static void Reset()
        {
            s_Time = 0;
            s_TimeScale = 1f;
            frameCount = 0;
        }
    }
}
