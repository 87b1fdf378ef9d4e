// Stand-in for Curvy's SplineController: while playing, each frame moves its object along its spline at Speed (units/s), raising OnControlPointReached for each point it passes.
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
        public Transform ControlPoint;
        public float Position;
    }

    [Serializable]
    public class CurvySplineMoveEvent : UnityEvent<CurvySplineMoveEventArgs> { }

    public class SplineController : MonoBehaviour
    {
        public CurvySpline Spline;
        public float Speed;
        public CurvySplineMoveEvent OnControlPointReached = new CurvySplineMoveEvent();

        float position;

        public CurvyControllerState PlayState { get; private set; }

        // Distance travelled from the spline's start.
        public float Position
        {
            get => position;
            set { position = Spline != null ? Mathf.Clamp(value, 0f, Spline.Length) : value; if (Spline != null) transform.position = Spline.InterpolateByDistance(position); }
        }

        public float RelativePosition
        {
            get => Spline != null && Spline.Length > 0f ? position / Spline.Length : 0f;
            set => Position = Spline != null ? value * Spline.Length : 0f;
        }

        public void Play() => PlayState = CurvyControllerState.Playing;
        public void Pause() { if (PlayState == CurvyControllerState.Playing) PlayState = CurvyControllerState.Paused; }
        public void Stop() => PlayState = CurvyControllerState.Stopped;

        void Update()
        {
            if (PlayState != CurvyControllerState.Playing || Spline == null) return;
            float from = position;
            Position = from + Speed * Time.deltaTime;
            for (int i = 0; i < Spline.ControlPointCount; i++)
            {
                float d = Spline.DistanceOf(i);
                if (d > from && d <= position)
                    OnControlPointReached.Invoke(new CurvySplineMoveEventArgs { Sender = this, Spline = Spline, ControlPoint = Spline.ControlPointsList[i], Position = position });
            }
        }
    }
}
