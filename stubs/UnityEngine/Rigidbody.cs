// Stand-in for UnityEngine.Rigidbody and ForceMode: holds a velocity that an impulse (mass 1) changes (no simulation).
namespace UnityEngine
{
    public enum ForceMode { Impulse = 1 }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }

        public void AddForce(Vector3 force, ForceMode mode) => velocity += force;
    }
}
