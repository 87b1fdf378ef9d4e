using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract partial class StackHandler
{
	public static int counter;

	public static float durationBtwVertex = 0.3f;

	public bool toBeTakenFromLeft;

	public event EventHandler hasStacked;

	/// <summary>
	/// Finds the character holding the stack and keeps the pose and scale the stack is made with;
	/// on either hand the stacks pile one stack height apart.
	/// </summary>
	private void Start()
	{
		playerChar = GetComponentInParent<PlayerChar>();
		initialRotation = tr.rotation;
		initialScale = rend.transform.localScale;
		stackThickness = initialScale.y;
		leftHandY = stackThickness;
		rightHandY = stackThickness;
	}

	/// <summary>
	/// Numbers the stacks of each hand list in order, so the ones left close the gap.
	/// </summary>
	private void RePosition()
	{
		foreach (List<Stack> hand in new[] { leftHandStackList, rightHandStackList })
		{
			for (int i = 0; i < hand.Count; i++)
			{
				hand[i].stackIndex = i;
			}
		}
	}

	private void SetMoneySkin(MoneySkin moneySkin)
	{
		rend.material.mainTexture = GameManager.Instance.moneyTextureHolder.moneyTextures[(int)moneySkin];
	}

	/// <summary>
	/// Flies the stack in an arc, one unit above the midpoint, to the target character in
	/// durationBtwVertex, turning it to the target's rotation; then it pulses and reports that it
	/// has stacked.
	/// </summary>
	private IEnumerator Lerp(PlayerChar targetChar)
	{
		initialPos = tr.position;
		targetPos = targetChar.transform.position;
		initialRot = tr.rotation;
		targetRot = targetChar.transform.rotation;
		midPos = (initialPos + targetPos) / 2f + Vector3.up;
		for (timeElapsed = 0f; timeElapsed < durationBtwVertex; timeElapsed += Time.deltaTime)
		{
			float t = timeElapsed / durationBtwVertex;
			tr.position = Vector3.Lerp(Vector3.Lerp(initialPos, midPos, t), Vector3.Lerp(midPos, targetPos, t), t);
			tr.rotation = Quaternion.Lerp(initialRot, targetRot, t);
			yield return null;
		}
		tr.position = targetPos;
		tr.rotation = targetRot;
		ScaleOnLand();
		st.hasStacked?.Invoke(st, EventArgs.Empty);
	}
}
