// Stand-in for Curvy's SplineController: each frame moves its object along its spline at Speed (units/s), raising OnControlPointReached when passing a point and OnEndReached at the end.
using System;
using UnityEngine;
using UnityEngine.Events;

namespace FluffyUnderware.Curvy.Controllers
{
    public enum CurvyControllerState { Stopped, Playing, Paused }

    public class CurvySplineMoveEventArgs : EventArgs
    {
        public SplineController Sender;
        public CurvySpline Spline;
        public int ControlPointIndex;
        public float Position;
    }

    [Serializable]
    public class CurvySplineMoveEvent : UnityEvent<CurvySplineMoveEventArgs> { }

    public class SplineController : MonoBehaviour
    {
        public CurvySpline Spline;
        public float Speed;
        public bool PlayAutomatically = true;
        public CurvySplineMoveEvent OnControlPointReached = new CurvySplineMoveEvent();
        public CurvySplineMoveEvent OnEndReached = new CurvySplineMoveEvent();

        float position;

        public CurvyControllerState PlayState { get; private set; }

        // Distance travelled from the spline's start.
        public float Position
        {
            get => position;
            set { position = Spline != null ? Mathf.Clamp(value, 0f, Spline.Length) : value; Place(); }
        }

        public float RelativePosition
        {
            get => Spline != null && Spline.Length > 0f ? position / Spline.Length : 0f;
            set => Position = Spline != null ? value * Spline.Length : 0f;
        }

        public void Play() => PlayState = CurvyControllerState.Playing;
        public void Pause() { if (PlayState == CurvyControllerState.Playing) PlayState = CurvyControllerState.Paused; }
        public void Stop() { PlayState = CurvyControllerState.Stopped; Position = 0f; }

        void Start() { if (PlayAutomatically) Play(); }

        void Update()
        {
            if (PlayState != CurvyControllerState.Playing || Spline == null) return;
            float from = position, length = Spline.Length;
            Position = from + Speed * Time.deltaTime;
            int count = Spline.ControlPoints.Count;
            for (int i = 1; i < count; i++)
            {
                float d = Spline.DistanceOf(i);
                if (d > from && d <= position) OnControlPointReached.Invoke(Args(i));
            }
            if (from < length && position >= length) OnEndReached.Invoke(Args(count - 1));
        }

        CurvySplineMoveEventArgs Args(int index) =>
            new CurvySplineMoveEventArgs { Sender = this, Spline = Spline, ControlPointIndex = index, Position = position };

        void Place() { if (Spline != null) transform.position = Spline.InterpolateByDistance(position); }
    }
}
