// Stand-in for Curvy's SplineController: while playing, each frame moves its object along its spline at Speed (units/s), raising OnControlPointReached for each point it passes.
using System;
using UnityEngine;
using UnityEngine.Events;

namespace FluffyUnderware.Curvy.Controllers
{
    public class CurvySplineMoveEventArgs : EventArgs
    {
        public CurvySpline Spline;
        public Transform ControlPoint;
    }

    [Serializable]
    public class CurvySplineMoveEvent : UnityEvent<CurvySplineMoveEventArgs> { }

    public class SplineController : MonoBehaviour
    {
        public CurvySpline Spline;
        public float Speed;
        public CurvySplineMoveEvent OnControlPointReached = new CurvySplineMoveEvent();

        float position;
        bool playing;

        public void Play() => playing = true;
        public void Stop() => playing = false;

        void Update()
        {
            if (!playing || Spline == null) return;
            float from = position;
            position = Mathf.Clamp(from + Speed * Time.deltaTime, 0f, Spline.Length);
            transform.position = Spline.InterpolateByDistance(position);
            for (int i = 0; i < Spline.ControlPointCount; i++)
            {
                float d = Spline.DistanceOf(i);
                if (d > from && d <= position)
                    OnControlPointReached.Invoke(new CurvySplineMoveEventArgs { Spline = Spline, ControlPoint = Spline.transform.GetChild(i) });
            }
        }
    }
}
