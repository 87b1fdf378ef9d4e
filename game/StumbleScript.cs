/*
 * Makes an entering player stumble: it shakes the camera, turns off the foot collider, cancels the
 * trick and fires the Stumble animation trigger, then settles the player's combo.
 */
using System;
using UnityCommon.Modules;
using UnityEngine;

public class StumbleScript : MonoBehaviour
{
	private bool isTriggered;

	[SerializeField]
	private bool repositionAtStart;

	private void Start()
	{
		AssignationCheck.Assign(this, base.tag);
	}

	private void OnTriggerEnter(Collider other)
	{
		// With repositionAtStart set, the entry that follows a stumble, by any collider, only
		// clears the flag and runs ELRAttackReposition instead of tripping anyone.
		if (isTriggered && repositionAtStart)
		{
			isTriggered = false;
			ELRAttackReposition reposition = base.gameObject.GetComponent<ELRAttackReposition>();
			if (reposition != null)
			{
				reposition.Do();
			}
			return;
		}
		PlayerChar playerChar = other.GetComponent<PlayerChar>();
		if (playerChar == null)
		{
			return;
		}
		PlayerChar.cameraScript.ShakeCamera(0.1f, UnityEngine.Random.Range(0.7f, 1f));
		playerChar.footCollider.enabled = false;
		playerChar.trickCancelled = true;
		playerChar.animator.SetTrigger("Stumble");
		isTriggered = true;
		// Esport players keep their combo and flat-surface time, because the scoring and the
		// resets below are skipped.
		if (PlayerChar.isEsport)
		{
			return;
		}
		// After at least 1.35 s on flat ground, a combo at or above the minimum is counted with
		// the combo text; sooner, it counts as FAST START. Both paths then zero the time and the
		// combo.
		if (playerChar.flatSurfaceTime >= 1.35f)
		{
			if (playerChar.comboHandlerScript.currentCombo >= playerChar.comboHandlerScript.minimumCombonecessaryToCombo)
			{
				playerChar.Count(GameManager.P3ScreenBLL.GetComboText());
				playerChar.comboHandlerScript.currentCombo = 0f;
			}
		}
		else if (playerChar.comboHandlerScript.currentCombo >= playerChar.comboHandlerScript.minimumCombonecessaryToCombo)
		{
			playerChar.Count("FAST START");
		}
		playerChar.flatSurfaceTime = 0f;
		playerChar.comboHandlerScript.currentCombo = 0f;
	}
}
