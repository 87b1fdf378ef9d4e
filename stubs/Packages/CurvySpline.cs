// Stand-in for Curvy's CurvySpline: a path through control points (its child transforms, else the listed world points), straight between points.
using System.Collections.Generic;
using UnityEngine;

namespace FluffyUnderware.Curvy
{
    public class CurvySpline : MonoBehaviour
    {
        public List<Vector3> points = new List<Vector3>();

        public List<Vector3> ControlPoints
        {
            get
            {
                if (transform.childCount == 0) return points;
                var list = new List<Vector3>();
                for (int i = 0; i < transform.childCount; i++) list.Add(transform.GetChild(i).position);
                return list;
            }
        }

        public float Length => DistanceOf(ControlPoints.Count - 1);

        // Distance along the spline from its start to control point `index`.
        public float DistanceOf(int index)
        {
            var p = ControlPoints;
            float d = 0f;
            for (int i = 1; i <= index && i < p.Count; i++) d += Vector3.Distance(p[i - 1], p[i]);
            return d;
        }

        public Vector3 InterpolateByDistance(float distance)
        {
            var p = ControlPoints;
            if (p.Count == 0) return transform.position;
            for (int i = 1; i < p.Count; i++)
            {
                float seg = Vector3.Distance(p[i - 1], p[i]);
                if (distance <= seg && seg > 0f) return Vector3.Lerp(p[i - 1], p[i], distance / seg);
                distance -= seg;
            }
            return p[p.Count - 1];
        }
    }
}
