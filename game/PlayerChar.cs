/*
 * Gives a player character small actions that forward to the PlayerCharacterScript on the same
 * GameObject: Count shows white popup text, StopMovement clears IsMoving, and Dying runs those two
 * in that order. The throw-back sound plays through the AudioHandler singleton, and the static
 * fields are shared by every instance.
 */
using UnityEngine;
using UnityCommon.Audio;

/// <summary>
/// A player character as the obstacles and hand stacks see it, beside its PlayerCharacterScript.
/// The two players are GameManager's left and right characters.
/// </summary>
public class PlayerChar : MonoBehaviour
{
	public static CameraScript cameraScript;
	public static bool isEsport;
	/// <summary>
	/// Not cached: each read goes through GameManager.Instance and its character fields again.
	/// </summary>
	public static PlayerChar LeftPlayerChar => GameManager.Instance.leftCharacter.playerChar;
	public static PlayerChar RightPlayerChar => GameManager.Instance.rightCharacter.playerChar;

	public SwipeDirection swipeDirection;
	public bool inForeground;
	public string personalTag = "";
	public string botTag = "";
	public bool tutorialgRU;
	public Collider footCollider;
	public bool trickCancelled;
	public Animator animator;
	public float flatSurfaceTime;
	public ComboHandlerScript comboHandlerScript;
	public Transform pole;
	[SerializeField] private AudioClip throwBackDollarSound;

	public void CancelPathOnSwipe()
	{
		swipeDirection = SwipeDirection.None;
	}

	public void Count(string text)
	{
		// GetComponent runs on every call, so PlayerCharacterScript must sit on this same
		// GameObject.
		GetComponent<PlayerCharacterScript>().CreateTextPopUp(text, Color.white);
	}

	public void StopMovement()
	{
		GetComponent<PlayerCharacterScript>().IsMoving = false;
	}

	public void PlayThrowBackDollarSound()
	{
		AudioHandler.Instance.ProduceSoundImmediate(throwBackDollarSound);
	}

	/// <summary>
	/// Movement stops before the popup text appears.
	/// </summary>
	public void Dying(string text)
	{
		StopMovement();
		Count(text);
	}
}
