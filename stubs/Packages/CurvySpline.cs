// Stand-in for Curvy's CurvySpline: a path through its control points (its child transforms, in order), straight between points.
using UnityEngine;

namespace FluffyUnderware.Curvy
{
    public class CurvySpline : MonoBehaviour
    {
        public int ControlPointCount => transform.childCount;
        public Transform LastVisibleControlPoint => ControlPointCount > 0 ? transform.GetChild(ControlPointCount - 1) : null;
        public float Length => DistanceOf(ControlPointCount - 1);

        // Distance along the spline from its start to control point `index`.
        public float DistanceOf(int index)
        {
            float d = 0f;
            for (int i = 1; i <= index && i < ControlPointCount; i++) d += Vector3.Distance(transform.GetChild(i - 1).position, transform.GetChild(i).position);
            return d;
        }

        public Vector3 InterpolateByDistance(float distance)
        {
            if (ControlPointCount == 0) return transform.position;
            for (int i = 1; i < ControlPointCount; i++)
            {
                Vector3 a = transform.GetChild(i - 1).position, b = transform.GetChild(i).position;
                float seg = Vector3.Distance(a, b);
                if (distance <= seg && seg > 0f) return Vector3.Lerp(a, b, distance / seg);
                distance -= seg;
            }
            return LastVisibleControlPoint.position;
        }
    }
}
