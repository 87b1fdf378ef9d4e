// Stand-in for UnityEngine.Collider and BoxCollider: axis-aligned bounds from the transform (centred on the transform, lossy scale times size), used for triggers and raycasts.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody => (object)m_GameObject == null ? null : m_GameObject.GetComponentInParent<Rigidbody>(true);
        public Bounds bounds
        {
            get
            {
                Vector3 s = Vector3.Scale(transform.lossyScale, LocalSize);
                return new Bounds(transform.position, new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)));
            }
        }
        internal virtual Vector3 LocalSize => Vector3.one;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
        internal override Vector3 LocalSize => size;
    }
}
