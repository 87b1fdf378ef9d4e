/*
 * One-shot trap that takes money from a player and kills them. The first PlayerChar to enter is
 * stopped, the camera follow group gains the trap and shakes, and the first child of the trap's
 * parent flies to the player's pole over one second. When that move ends, the child is reset and
 * hidden, the fill bar and camera group are restored, and the player dies with the vacuum death
 * text. Outside esport mode, ten pooled dollars jump from the player toward the trap.
 */
using System;
using System.Collections;
using Cinemachine;
using DG.Tweening;
using UnityCommon.Modules;
using UnityEngine;

public class VacuumScript : MonoBehaviour
{
	private Collider col;

	[SerializeField]
	private GameObject particle;

	/// <summary>
	/// Set on the first player entry and never cleared here, so later entries do nothing.
	/// </summary>
	private bool isTriggered;

	private void Awake()
	{
		col = GetComponent<Collider>();
	}

	private void Start()
	{
		AssignationCheck.Assign(this, base.tag);
	}

	private void OnTriggerEnter(Collider other)
	{
		PlayerChar playerChar = other.GetComponent<PlayerChar>();
		if (playerChar == null || isTriggered)
		{
			return;
		}
		isTriggered = true;
		particle.SetActive(value: true);
		// Next, the trap joins the camera follow group with weight 0.2 and radius 0; it is removed
		// again when the cash move completes.
		playerChar.StopMovement();
		((CinemachineTargetGroup)PlayerChar.cameraScript.vcamStateBased.Follow).AddMember(base.transform, 0.2f, 0f);
		PlayerChar.cameraScript.ShakeCamera(2f);
		// Relies on the trap's parent holding the cash object as its first child; the cash moves
		// onto the player's pole and settles at local (-1, -1.5, 0).
		Transform cash = base.transform.parent.GetChild(0);
		UISlideFillAnim fillAnim = PlayerChar.cameraScript.fillBack.GetComponent<UISlideFillAnim>();
		cash.SetParent(playerChar.pole);
		fillAnim.Animate(1f);
		cash.DOLocalMove(new Vector3(-1f, -1.5f, 0f), 1f).SetEase(Ease.InOutQuad).OnComplete(delegate
		{
			// Resets the cash to unit scale, zero position and zero rotation before hiding it.
			cash.transform.localScale = new Vector3(1f, 1f, 1f);
			cash.transform.localPosition = Vector3.zero;
			cash.eulerAngles = new Vector3(0f, 0f, 0f);
			cash.gameObject.SetActive(value: false);
			fillAnim.Animate(0f);
			((CinemachineTargetGroup)PlayerChar.cameraScript.vcamStateBased.Follow).RemoveMember(base.transform);
			PlayerChar.cameraScript.ShakeCamera(1f);
			playerChar.PlayThrowBackDollarSound();
			playerChar.Dying(GameManager.P3ScreenBLL.GetVaccumDeathText());
		});
		if (!PlayerChar.isEsport)
		{
			StartCoroutine(DollarEffects());
		}
		IEnumerator DollarEffects()
		{
			// Dollars start 0.15 s after the trigger. Each makes one 0.8 s jump, 2 to 2.5 units
			// high, to a point 2 units lower on z than the trap, scattered within a 2-unit sphere.
			yield return new WaitForSeconds(0.15f);
			for (int i = 0; i < 10; i++)
			{
				GameObject dollar = GameManager.Instance.DollarPool.RequestToEmpty();
				Transform child = dollar.transform.GetChild(0);
				// GetDollarValueFX returns the sprite index and, through pool, the image set it
				// indexes.
				int dollarValueFX = GameManager.Instance.GetDollarValueFX(out var pool);
				child.GetComponent<SpriteRenderer>().sprite = pool.images[dollarValueFX];
				dollar.SetActive(value: true);
				dollar.transform.SetParent(base.transform.parent.parent);
				dollar.transform.position = playerChar.transform.position;
				dollar.transform.eulerAngles = new Vector3(0f, 0f, 0f);
				// The 100x scale matches the scale SetPositionOnHand gives stack pieces.
				dollar.transform.localScale = new Vector3(100f, 100f, 100f);
				dollar.transform.DOJump(new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z - 2f) + UnityEngine.Random.insideUnitSphere * 2f, UnityEngine.Random.Range(2f, 2.5f), 1, 0.8f).SetEase(Ease.InOutQuad);
			}
		}
	}
}
