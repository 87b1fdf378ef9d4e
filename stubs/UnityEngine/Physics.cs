// Stand-in for UnityEngine.Physics, Ray and RaycastHit: rays tested against the colliders' bounds (no simulation).
namespace UnityEngine
{
    public struct Ray
    {
        Vector3 m_Direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; m_Direction = direction.normalized; }
        public Vector3 origin { get; set; }
        public Vector3 direction { get => m_Direction; set => m_Direction = value.normalized; }
        public Vector3 GetPoint(float distance) => origin + m_Direction * distance;
    }

    public struct RaycastHit
    {
        public Collider collider { get; set; }
        public Vector3 point { get; set; }
        public float distance { get; set; }
        public Transform transform => collider == null ? null : collider.transform;
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = -5;

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, Mathf.Infinity, DefaultRaycastLayers);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Raycast(ray, out hitInfo, maxDistance, DefaultRaycastLayers);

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
                hitInfo = new RaycastHit { collider = c, point = ray.GetPoint(d), distance = d };
            }
            return !float.IsPositiveInfinity(best);
        }
    }
}
