// Stand-in for UnityEngine.Input, Touch and TouchPhase: one pointer set by the host (Input.SetPointer), read as touch 0 and as mouse button 0.
namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static Vector2 s_HostPos, s_Pos, s_PrevPos;
        static bool s_HostDown, s_PendingPress, s_Down, s_PrevDown;
        static Touch[] s_Touches = new Touch[0];

        // Host: the pointer's screen position and whether it is pressed; a press released before the next frame still shows for one frame.
        public static void SetPointer(Vector2 pos, bool down)
        {
            if (down && !s_HostDown && !s_Down) s_PendingPress = true;
            s_HostPos = pos;
            s_HostDown = down;
        }

        internal static void NextFrame()
        {
            s_PrevDown = s_Down;
            s_PrevPos = s_Pos;
            s_Down = s_HostDown || s_PendingPress;
            s_PendingPress = false;
            s_Pos = s_HostPos;
            if (!s_Down && !s_PrevDown) { s_Touches = new Touch[0]; return; }
            TouchPhase phase = !s_PrevDown ? TouchPhase.Began : !s_Down ? TouchPhase.Ended : s_Pos != s_PrevPos ? TouchPhase.Moved : TouchPhase.Stationary;
            s_Touches = new[] { new Touch { phase = phase } };
        }

        internal static void Reset()
        {
            s_HostPos = s_Pos = s_PrevPos = Vector2.zero;
            s_HostDown = s_PendingPress = s_Down = s_PrevDown = false;
            s_Touches = new Touch[0];
        }

        public static int touchCount => s_Touches.Length;
        public static Touch[] touches => (Touch[])s_Touches.Clone();
        public static Vector3 mousePosition => new Vector3(s_Pos.x, s_Pos.y, 0f);
        public static bool GetMouseButton(int button) => button == 0 && s_Down;
        public static bool GetMouseButtonDown(int button) => button == 0 && s_Down && !s_PrevDown;

        // "Mouse X": the pointer's horizontal movement since the last frame in pixels times 0.1 (Unity's default sensitivity).
        public static float GetAxis(string axisName) => axisName == "Mouse X" ? (s_Pos.x - s_PrevPos.x) * 0.1f : 0f;
    }
}
