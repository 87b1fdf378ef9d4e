// Stand-in for UnityEngine.Screen: screen size in pixels, set by the host (default 1080x1920 portrait).
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;

        internal static void Reset() { width = 1080; height = 1920; }
    }
}
