using System;
using FluffyUnderware.Curvy;
using FluffyUnderware.Curvy.Controllers;
using UnityEngine;

/// <summary>
/// Drives the pair along the Curvy spline at moveSpeed.
/// </summary>
public class MoveScript : MonoBehaviour
{
    private SplineController splineController;
    private float moveSpeed;
    public float swipeSensitivity;
    public Vector3 targetRotation;

    void Awake()
    {
        splineController = GetComponent<SplineController>();
        LevelManager.Instance.LevelLoadEvent += LevelLoadEvent;
        LevelManager.Instance.LevelStartEvent += LevelStartEvent;
        LevelManager.Instance.LevelEndEvent += LevelEndEvent;
    }
    // Start is called before the first frame update
    void Start()
    {
        targetRotation = transform.eulerAngles;
    }

    // Turns toward targetRotation, closing a fifth of the gap a frame at 60 fps.
    void Update()
    {
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(targetRotation), 12 * Time.deltaTime);
    }

    public void SetMovementSpeed(float speed)
    {
        moveSpeed = speed;
        splineController.Speed = moveSpeed;
    }

    /// <summary>
    /// These match the EventHandler signature so they can be attached to level load, start and end
    /// events.
    /// </summary>
    private void LevelLoadEvent(object sender, EventArgs e)
    {
        splineController.Spline = LevelManager.Instance.createdLevel.GetComponentInChildren<CurvySpline>();
    }
    
    private void LevelStartEvent(object sender, EventArgs e)
    {
        splineController.Play();
    }	

    private void LevelEndEvent(object sender, EventArgs e)
    {
        splineController.Stop();
    }

    /// <summary>
    /// Public with Curvy's move-event args so it can be wired as a spline controller callback in
    /// the inspector.
    /// </summary>
    public void OnCPReached(CurvySplineMoveEventArgs e)
    {
        // The path's last control point is the finish: the level is completed and its end screen shown.
        if (e.ControlPoint == e.Spline.LastVisibleControlPoint)
        {
            LevelManager.Instance.LevelCompleted();
            LevelManager.Instance.OnMinigameCompleted();
        }
    }

}
