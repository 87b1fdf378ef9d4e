/*
 * Controls one money stack held in a player's hand. Awake puts its Stack in a shared left or right
 * hand list, and OnAppear and OnHide add and remove the same event subscriptions and list entries,
 * so showing and hiding must alternate. A swipe, from the InputManager for the player-two right
 * hand or through ActOnSwipe, sets a direction on both the handler and its PlayerChar and raises
 * GameManager.onStack. A later hasStacked event on the Stack clears both directions again.
 * Position on the hand is a per-hand offset multiplied by stackIndex, and scale and rotation
 * changes run as DOTween tweens that OnDisable kills.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityCommon.Modules;
using UnityCommon.Variables;
using UnityEngine;

public abstract partial class StackHandler : MonoBehaviour
{
	/// <summary>
	/// The Stack found under the same parent in Awake; the hand lists and the hasStacked
	/// subscription both use it.
	/// </summary>
	protected Stack st;

	protected Transform tr;

	protected Renderer rend;

	protected Collider col;

	/// <summary>
	/// Created empty in the static constructor and shared by every handler; Awake and OnAppear add
	/// entries, and OnHide and OnDisable remove them.
	/// </summary>
	public static List<Stack> leftHandStackList;

	public static List<Stack> rightHandStackList;

	protected Tween rotateTween;

	protected Tween scaleTween;

	/// <summary>
	/// Direction this handler last took from a swipe, or None; while it is not None, a swipe is
	/// taken only if it repeats that direction.
	/// </summary>
	public SwipeDirection swipeDirection;

	public bool hasPath;

	public PlayerChar playerChar;

	protected float duration;

	/// <summary>
	/// Slot in the hand: it multiplies the per-hand offset in SetPositionOnHand, and slot 0 marks
	/// the Stack as taken from the left.
	/// </summary>
	public int stackIndex;

	private Vector3 midPos;

	private bool midPosSet;

	public static float stackThickness;

	private Quaternion initialRotation;

	/// <summary>
	/// Shared by all handlers; the scale tweens grow or shrink to a multiple of it and then return
	/// to it.
	/// </summary>
	public static Vector3 initialScale;

	protected Conditional stackScale;

	private float newDuration;

	private Coroutine moveCoroutine;

	private Vector3 initialPos;

	private Vector3 targetPos;

	private Quaternion initialRot;

	private Quaternion targetRot;

	private float timeElapsed;

	private float directionChanger;

	protected bool isHided;

	public int amount;

	private IntVariable activeMoneySkin;

	/// <summary>
	/// Per-slot offset for a stack on the left hand, scaled by stackIndex in SetPositionOnHand; the
	/// right-hand triple plays the same role for other hands.
	/// </summary>
	private float leftHandX;

	private float leftHandY;

	private float leftHandZ;

	private float rightHandX;

	private float rightHandY;

	private float rightHandZ;

	/// <summary>
	/// Builds the assignment tag from the object's tag plus the local player's personal tag when
	/// one is set, so tag X with personal tag P gives X_P. It then caches components and registers
	/// the Stack.
	/// </summary>
	private void Awake()
	{
		var localPlayerChar = GameManager.localPlayerChar;
		var personalTag = localPlayerChar.personalTag;
		var tag = base.tag;
		if (personalTag != string.Empty)
		{
			tag = $"{tag}_{personalTag}";
		}
		AssignationCheck.Assign(this, tag);
		tr = transform;
		rend = GetComponent<Renderer>();
		col = GetComponent<Collider>();
		// GetComponentInChildren also checks the parent itself, so the Stack may sit on the parent
		// or on any object below it.
		st = base.transform.parent.GetComponentInChildren<Stack>();
		if (stackIndex == 0)
		{
			st.toBeTakenFromLeft = true;
		}
		// A P2 right-hand stack is added here once.
		if (gameObject.tag == "Right_MainHandStack_P2")
		{
			(gameObject.layer == GameManager.Instance.cameraSplitterScript.viewerLayer0
				? rightHandStackList
				: leftHandStackList
			).Add(st);
			return;
		}
		// Bot-controlled players stop here and are not added to a hand list.
		if (localPlayerChar.botTag != string.Empty)
		{
			return;
		}
		((gameObject.layer == GameManager.Instance.cameraSplitterScript.viewerLayer0
			? rightHandStackList
			: leftHandStackList
		)).Add(st);
	}

	/// <summary>
	/// Repeats OnHide's unsubscriptions with null-conditional access, cancels the right player's
	/// path if a swipe is active, kills running tweens and repositions the piece.
	/// </summary>
	private void OnDisable()
	{
		st.hasStacked -= OnStackEvent;
		// A scene unload may have taken the managers first.
		GameManager.Instance?.SetMoneySkinEvent -= ChangeMoneySkinEvent;
		if (tag == "Right_MainHandStack_P2")
		{
			InputManager.Instance?.OnInputUp -= OnInputUp;
			InputManager.Instance?.SwipeEvent -= SwipeEvent;
			rightHandStackList.Remove(st);
			if (swipeDirection != SwipeDirection.None)
			{
				GameManager.rightPlayerChar.CancelPathOnSwipe();
			}
		}
		else if (tag == "Left_MainHandStack")
		{
			leftHandStackList.Remove(st);
		}
		// Each tween sets its field to null when it completes, so only a running tween is killed
		// here.
		if (rotateTween != null)
		{
			rotateTween.Kill();
			rotateTween = null;
		}
		if (scaleTween != null)
		{
			scaleTween.Kill();
			scaleTween = null;
		}
		RePosition();
	}

	/// <summary>
	/// Pairs with OnHide, which removes each subscription and list entry made here; calling this
	/// twice without OnHide would run OnStackEvent twice per event.
	/// </summary>
	public void OnAppear()
	{
		if (stackIndex == 0)
		{
			st.toBeTakenFromLeft = true;
		}
		st.hasStacked += OnStackEvent;
		if (tag == "Right_MainHandStack_P2")
		{
			InputManager.Instance.OnInputUp += OnInputUp;
			InputManager.Instance.SwipeEvent += SwipeEvent;
			rightHandStackList.Add(st);
		}
		else if (tag == "Left_MainHandStack")
		{
			leftHandStackList.Add(st);
		}
		RePosition();
		GameManager.Instance.SetMoneySkinEvent += ChangeMoneySkinEvent;
	}

	private void ChangeMoneySkinEvent(object sender, GameManager.SetMoneySkinEventArgs e)
	{
		SetMoneySkin(e.MoneySkin);
	}

	/// <summary>
	/// Hides the piece by switching off its renderer and collider and setting isHided, rather than
	/// by deactivating the object.
	/// </summary>
	public void OnHide()
	{
		st.hasStacked -= OnStackEvent;
		if (tag == "Right_MainHandStack_P2")
		{
			InputManager.Instance.OnInputUp -= OnInputUp;
			InputManager.Instance.SwipeEvent -= SwipeEvent;
			rightHandStackList.Remove(st);
		}
		else if (tag == "Left_MainHandStack")
		{
			leftHandStackList.Remove(st);
		}
		// Only the PlayerChar's direction is cleared here; the handler's own swipeDirection keeps
		// its value.
		if (swipeDirection != SwipeDirection.None)
		{
			playerChar.swipeDirection = SwipeDirection.None;
		}
		GameManager.Instance.SetMoneySkinEvent -= ChangeMoneySkinEvent;
		rend.enabled = false;
		col.enabled = false;
		isHided = true;
	}

	/// <summary>
	/// Grows to 120% of initialScale over 0.2 s and shrinks back over 0.2 s. scaleTween points at
	/// whichever half is running and is null once both have finished.
	/// </summary>
	private void ScaleOnLand()
	{
		scaleTween = rend.transform.DOScale(initialScale * 1.2f, 0.2f);
		scaleTween.OnComplete(delegate
		{
			scaleTween = rend.transform.DOScale(initialScale, 0.2f);
			scaleTween.OnComplete(delegate
			{
				scaleTween = null;
			});
		});
	}

	/// <summary>
	/// Shrinks to 90% over 0.5 s after the given delay, then returns over 0.5 s, so a delay of 0.3
	/// ends the effect at 1.3 s.
	/// </summary>
	public void ScaleOnStack(float delay)
	{
		scaleTween = rend.transform.DOScale(initialScale * 0.9f, 0.5f);
		scaleTween.SetDelay(delay);
		scaleTween.OnComplete(delegate
		{
			scaleTween = rend.transform.DOScale(initialScale, 0.5f);
			scaleTween.OnComplete(delegate
			{
				scaleTween = null;
			});
		});
	}

	/// <summary>
	/// Runs when input is released: snaps the piece back to its hand slot and to the stored
	/// initialRotation.
	/// </summary>
	private void ResetOnSwipe()
	{
		SetPositionOnHand();
		tr.rotation = initialRotation;
	}

	private void OnInputUp(object sender, EventArgs e)
	{
		ResetOnSwipe();
	}

	private void SwipeEvent(object sender, InputManager.SwipeEventArgs e)
	{
		SwipeEventMethod(e.swipe);
	}

	private void SwipeEventMethod(int swipe)
	{
		// A swipe is taken when no direction is set, or when it repeats the current one (4 is
		// Left, 8 is Right).
		if (swipeDirection == SwipeDirection.None || (swipeDirection == SwipeDirection.Left && swipe == 4) || (swipeDirection == SwipeDirection.Right && swipe == 8))
		{
			// The PlayerChar gets the mirrored direction: swipe 4 sets it to Right while the
			// handler records Left, and 8 does the reverse. Any other value taken while no
			// direction is set leaves the PlayerChar unchanged, but it is still cast into
			// swipeDirection and still raises onStack.
			if (swipe == 4)
			{
				playerChar.swipeDirection = SwipeDirection.Right;
			}
			else if (swipe == 8)
			{
				playerChar.swipeDirection = SwipeDirection.Left;
			}
			swipeDirection = (SwipeDirection)swipe;
			GameManager.onStack.Invoke(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// Sends a swipe value through the same acceptance rules as an input swipe.
	/// </summary>
	public void ActOnSwipe(int swipe)
	{
		SwipeEventMethod(swipe);
	}

	/// <summary>
	/// Re-parents the piece to the Stack and places it in its slot. With a left-hand offset of (0,
	/// 0.1, 0) and stackIndex 3, the local position is (0, 0.3, 0). Stacks not tagged Left_MainHand
	/// use the right-hand offset.
	/// </summary>
	private void SetPositionOnHand()
	{
		tr.SetParent(st.transform);
		tr.eulerAngles = new Vector3(0f, tr.eulerAngles.y, 0f);
		tr.localRotation = Quaternion.identity;
		tr.localScale = Vector3.one * 100f;
		if (st.tag == "Left_MainHand")
		{
			tr.localPosition = new Vector3(leftHandX, leftHandY, leftHandZ) * stackIndex;
		}
		else
		{
			tr.localPosition = new Vector3(rightHandX, rightHandY, rightHandZ) * stackIndex;
		}
	}

	/// <summary>
	/// Turns the piece about the world Y axis by half the swipe value in degrees, so swipe 8 adds 4
	/// degrees to the current yaw, with in-out easing. The DOTween pool is raised to 2000 tweens
	/// and 2000 sequences before the tween is created.
	/// </summary>
	private void RotateOnPath(int swipe)
	{
		swipeDirection = (SwipeDirection)swipe;
		tr.SetParent(st.transform);
		DOTween.SetTweensCapacity(2000, 2000);
		rotateTween = tr.DORotate(new Vector3(0f, tr.eulerAngles.y + swipe / 2f, 0f), durationBtwVertex).SetEase(Ease.InOutQuad);
		rotateTween.OnComplete(delegate
		{
			rotateTween = null;
		});
	}

	/// <summary>
	/// For the player-two right hand, cancels this handler's player path when the target already
	/// has a swipe direction. It then runs Lerp toward the target and keeps the coroutine in
	/// moveCoroutine.
	/// </summary>
	private void MoveOnPath(PlayerChar targetChar)
	{
		if (tag == "Right_MainHandStack_P2" && targetChar.swipeDirection != SwipeDirection.None)
		{
			playerChar.CancelPathOnSwipe();
		}
		if (playerChar.inForeground)
		{
			moveCoroutine = StartCoroutine(Lerp(targetChar));
		}
		else
		{
			moveCoroutine = StartCoroutine(Lerp(targetChar));
		}
	}

	/// <summary>
	/// Handles the Stack's hasStacked event. Clearing both directions ends the swipe, so the next
	/// swipe in either direction is accepted again. A player-two right hand in the foreground also
	/// becomes the camera splitter's character.
	/// </summary>
	private void OnStackEvent(object sender, EventArgs e)
	{
		playerChar.swipeDirection = SwipeDirection.None;
		swipeDirection = SwipeDirection.None;
		if (tag == "Right_MainHandStack_P2" && playerChar.inForeground)
		{
			GameManager.Instance.cameraSplitterScript.splitterChar = playerChar;
		}
	}

	/// <summary>
	/// Runs once, before the type is first used, so the shared lists exist before any Awake adds to
	/// them; it also resets Stack.counter to 1.
	/// </summary>
	static StackHandler()
	{
		Stack.counter = 1;
		leftHandStackList = new List<Stack>();
		rightHandStackList = new List<Stack>();
	}
}
