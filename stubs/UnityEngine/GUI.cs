// Stand-in for UnityEngine.GUI: holds the IMGUI matrix; draws nothing.
namespace UnityEngine
{
    public class GUI
    {
        static GUI() { Engine.Resetting += () => matrix = Matrix4x4.identity; }

        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
    }
}
