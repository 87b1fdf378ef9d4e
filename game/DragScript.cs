/*
 * Moves this object sideways with the mouse. While the left button is held, horizontal mouse
 * movement shifts a target x clamped to ±6.5, and the local position eases toward that target each
 * frame. Dragging turns on when a level starts and off when it ends.
 */
using System;
using UnityEngine;

public class DragScript : MonoBehaviour
{
	private const float xPosMin = -6.5f;
	private const float xPosMax = 6.5f;

	private float targetX;
	private float smoothX;
	[SerializeField] private float smoothTime;
	private float refSpeed;
	[SerializeField] private float dragSensitivity;
	public bool canDrag;


	private void Awake()
	{
		LevelManager.Instance.LevelEndEvent += LevelEndEvent;
		LevelManager.Instance.LevelStartEvent += LevelStartEvent;
	}

	private void LevelEndEvent(object sender, EventArgs e) 
	{
		// After level 0 ends, dragging stays enabled.
		if (LevelManager.Instance.level == 0) 
		{
			return;
		}
		
		canDrag = false;
	}
	
	private void LevelStartEvent(object sender, EventArgs e) 
	{
		canDrag = true;
	}

	private void Update()
	{
		if (canDrag) 
		{
			Drag();
		}
	}

	private void Drag()
	{
		if (Input.GetMouseButton(0))
		{
			var delta = Input.GetAxis("Mouse X");

			targetX = Mathf.Clamp(targetX + delta * dragSensitivity, xPosMin, xPosMax);
		}

		// Runs even when the button is up, so the object keeps settling after release.
		smoothX = Mathf.SmoothDamp(smoothX, targetX, ref refSpeed, smoothTime);

		transform.localPosition = new Vector3(smoothX, 0f, 0f);
	}

	private void CenterTheTransform()
	{
		transform.localPosition = Vector3.zero;
		GameManager.OnStartGame?.Invoke();
	}
}
