using System;
using FluffyUnderware.Curvy.Controllers;
using UnityEngine;

/// <summary>
/// Drives the pair along the Curvy spline at moveSpeed.
/// </summary>
public class MoveScript : MonoBehaviour
{
    private SplineController splineController;
    private float moveSpeed;
    void Awake()
    {
        
    }
    // Start is called before the first frame update
    void Start()
    {
       
    }

    public void SetMovementSpeed(float speed)
    {
        
    }

    /// <summary>
    /// These match the EventHandler signature so they can be attached to level load, start and end
    /// events.
    /// </summary>
    private void LevelLoadEvent(object sender, EventArgs e)
    {
       
    }
    
    private void LevelStartEvent(object sender, EventArgs e)
    {
        
    }	

    private void LevelEndEvent(object sender, EventArgs e)
    {
       
    }

    /// <summary>
    /// Public with Curvy's move-event args so it can be wired as a spline controller callback in
    /// the inspector.
    /// </summary>
    public void OnCPReached(CurvySplineMoveEventArgs e)
    {
        
    }

}
