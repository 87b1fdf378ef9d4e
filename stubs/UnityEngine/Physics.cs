// Stand-in for UnityEngine.Physics, Ray and RaycastHit: rays tested against the colliders' bounds (no simulation).
namespace UnityEngine
{
    public struct Ray
    {
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 origin { get; }
        public Vector3 direction { get; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; set; }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = -5;

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, Mathf.Infinity, DefaultRaycastLayers);

        // Nearest enabled collider (triggers included, as Unity's default) on an active object in layerMask whose bounds the ray enters from outside.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            float best = float.PositiveInfinity;
            foreach (Collider c in Engine.s_Colliders.ToArray())
            {
                if (c.m_Destroyed || !c.enabled) continue;
                GameObject go = c.gameObject;
                if (!go.activeInHierarchy || go.IsPrefab || (layerMask & (1 << go.layer)) == 0) continue;
                Bounds b = c.bounds;
                if (b.Contains(ray.origin) || !b.IntersectRay(ray, out float d) || d > maxDistance || d >= best) continue;
                best = d;
                hitInfo = new RaycastHit { collider = c };
            }
            return !float.IsPositiveInfinity(best);
        }
    }
}
