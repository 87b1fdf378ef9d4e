/*
 * Sets up a door from its type, flags and value, shows its value or icon, and triggers stack
 * changes when something passes through. On start it takes sprites from the active environment. A
 * plus or minus door may turn into a gold multiplier door, or be shown as a gamble, shield or
 * lottery icon door. Large values make the door slide side to side with a looping DOTween
 * sequence, which is killed when the object is disabled. When a Draggable-tagged collider enters,
 * the door asks LevelManager to destroy carried stacks unless its value is zero, then to spawn
 * stacks for its value at the door position.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DoorScript : MonoBehaviour
{
	public DoorType doorType;

	private Collider col;
	[SerializeField] private TextMeshProUGUI doorText;
	public int value;
	private int stackModifyValue;
	[SerializeField] private TextMeshProUGUI valueText;
	/// <summary>
	/// Looping side-to-side tween; it stays null for doors that do not move, which is why OnDisable
	/// uses a null-conditional Kill.
	/// </summary>
	private Sequence moveDoorSequence;
	[SerializeField] private bool movingDoor;
	[SerializeField] private bool iconDoor;
	[SerializeField] private Image image;
	public bool gambleDoor;
	public bool shieldDoor;
	public bool goldDoor;
	public bool lotteryDoor;
	[HideInInspector] public bool isOperationCommutative;

	private void Awake()
	{
		col = GetComponent<Collider>();
	}


	private void Start()
	{
		InitializeDoor();
		if (movingDoor)
		{
			MotionLoop();
		}
	}

	private void MotionLoop() 
	{
		moveDoorSequence = DOTween.Sequence();
		// The zero-length first step snaps to the starting x; the moves that follow add up to +1
		// −2 +1 = 0, so each pass ends where it began.
		moveDoorSequence.Append(transform.DOMoveX(transform.position.x, 0f));
		moveDoorSequence.Append(transform.DOMoveX(1f, .5f).SetRelative()
			.SetEase(Ease.InOutSine));
		moveDoorSequence.Append(transform.DOMoveX(-2f, 1f).SetRelative()
			.SetEase(Ease.InOutSine));
		moveDoorSequence.Append(transform.DOMoveX(1f, .5f).SetRelative()
			.SetEase(Ease.InOutSine));
		// Minus one loops forever, until OnDisable kills the sequence.
		moveDoorSequence.SetLoops(-1);
	}

	public void DoorOperation()
	{
		CreateStacks();
	}

	private void CreateStacks()
	{
		LevelManager.OnInstantiateStack?.Invoke(value, transform.position);
	}

	private void DestroyStacks() 
	{
		LevelManager.OnDestroyCarryStacks();
	}

	public void InitializeDoor()
	{
		// The last environment in array order whose objects are active supplies the sprites.
		MyEnvironment currentEnvironment = default;

		foreach (var environment in EnvironmentController.Instance.myEnvironment)
		{
			if (environment.objects.activeSelf)
				currentEnvironment = environment;
		}

		switch (doorType)
		{
				case DoorType.Plus:
					// A door turns gold only if it has no other special flag, an absolute value of
					// 4 to 8, and a roll of 51 to 99 out of 0 to 99, about a 49% chance.
					goldDoor = (!gambleDoor && !shieldDoor && !lotteryDoor) &&
					           3 < Mathf.Abs(value) && Mathf.Abs(value) < 9 && Random.Range(0, 100) > 50;

					// Sizes above 28 make the door oscillate; Start runs this before it reads
					// movingDoor.
					if (Mathf.Abs(value) > 28)
						movingDoor = true;

					if (goldDoor)
					{
						doorType = DoorType.Multi;
						// Random.Range(1, 4) on ints gives 1 to 3, so a +5 door becomes a Multi
						// door worth 6 to 8, shown as "+6" and so on by the float overload.
						value += Random.Range(1, 4);
						iconDoor = true;
						SetDoorCanvas(value);
					}

					else if (gambleDoor)
					{
						// Gamble doors carry zero, which also makes OnTriggerEnter skip destroying
						// the carried stacks.
						value = 0;
						iconDoor = true;
						SetDoorCanvas("icon", new [] {"?"}, currentEnvironment.gambleSprites);
					}

					else if (shieldDoor)
					{
						iconDoor = true;
						SetDoorCanvas("icon", new [] {"-" + value + "%"}, currentEnvironment.shieldSprites);
					}

					else if (lotteryDoor)
					{
						shieldDoor = false;
						goldDoor = false;
						iconDoor = true;
						SetDoorCanvas("icon", new[] {value.ToString()}, currentEnvironment.lotterySprites);
					}

					else
					{
						SetDoorCanvas("+", new []{value.ToString()}, currentEnvironment.doorPlusSprites);
					}

					break;
				
				case DoorType.Minus:
					goldDoor = (!gambleDoor && !shieldDoor && !lotteryDoor) &&
					           3 < Mathf.Abs(value) && Mathf.Abs(value) < 9 && Random.Range(0, 100) > 50;

					if (Mathf.Abs(value) > 28)
						movingDoor = true;

					if (goldDoor)
					{
						doorType = DoorType.Multi;
						// A -5 door ends at -6 to -8, which the float overload prints with a
						// leading minus.
						value -= Random.Range(1, 4);
						iconDoor = true;
						SetDoorCanvas(value);
					}

					else if (gambleDoor)
					{
						value = 0;
						iconDoor = true;
						SetDoorCanvas("icon", new[] {"?"}, currentEnvironment.gambleSprites);
					}

					else if (shieldDoor)
					{
						iconDoor = true;
						SetDoorCanvas("icon", new[] {value + "%"}, currentEnvironment.shieldSprites);
					}

					else if (lotteryDoor) 
					{
						shieldDoor = false;
						goldDoor = false;
						iconDoor = true;
						SetDoorCanvas("icon", new[] { value.ToString() }, currentEnvironment.lotterySprites);
					}

					else
					{
						// The sign is empty because the value's own minus sign is printed.
						SetDoorCanvas("", new[] {value.ToString()}, currentEnvironment.doorMinusSprites);
					}

					break;

			case DoorType.Divide:
				// Only an absolute value of exactly 4 passes 3 < |v| < 5; a gold divide door keeps
				// its value and the "/" sign but switches type and uses gold sprites.
				goldDoor = (!gambleDoor && !shieldDoor && !lotteryDoor) &&
				           3 < Mathf.Abs(value) && Mathf.Abs(value) < 5 && Random.Range(0, 100) > 50;
				
				if (goldDoor)
				{
					doorType = DoorType.Multi;
					SetDoorCanvas("/", new[] {value.ToString()}, currentEnvironment.goldSprites);
				}
				else if (lotteryDoor)
				{
					shieldDoor = false;
					goldDoor = false;
					SetDoorCanvas("/", new[] {value.ToString()}, currentEnvironment.lotterySprites);
				}
				else 
				{
					SetDoorCanvas("/", new[] { value.ToString() }, currentEnvironment.doorDivisionSprites);
				}

				break;

			case DoorType.Multi:

				// Multipliers larger than 2 in size slide side to side.
				if(Mathf.Abs(value) > 2)
					movingDoor = true;

				if (lotteryDoor)
				{
					goldDoor = false;

					SetDoorCanvas("x", new[] { value.ToString() }, currentEnvironment.lotterySprites);

				}
				else
				{
					SetDoorCanvas("x", new[] {value.ToString()}, currentEnvironment.goldSprites);
				}

				break;

			case DoorType.Percentage:

				// Percentage doors slide side to side once their size passes 45.
				if (Mathf.Abs(value) > 45) 
					movingDoor = true;

				if (lotteryDoor)
				{
					shieldDoor = false;
					goldDoor = false;
					SetDoorCanvas("%", new[] { value.ToString() }, currentEnvironment.lotterySprites);
				}
				else
				{
					SetDoorCanvas("%", new[] {value.ToString()}, currentEnvironment.doorPercentageSprites);
				}

				break;
		}

		// This runs after the switch, so a gold door's new type and value are what get stored.
		SetStackModifyValue(doorType);
	}


	private void SetStackModifyValue(DoorType doorType)
	{
		switch (doorType)
		{
			case DoorType.Plus:
				stackModifyValue = value;
				break;
			
			case DoorType.Minus:
				stackModifyValue = value;
				break;
			
			case DoorType.Divide:
				stackModifyValue = value;
				break;
			
			case DoorType.Multi:
				stackModifyValue = value;
				break;
			
			case DoorType.Percentage:
				stackModifyValue = value;
				break;
		}
	}
	
	private void SetDoorCanvas(string sign, string[] text, Sprite[] sprite)
	{
		// Icon doors show doorText with the image; other doors show valueText with the sign in
		// front.
		doorText.gameObject.SetActive(iconDoor);
		valueText.gameObject.SetActive(!iconDoor);
		
		if (iconDoor)
		{			
			// Each entry overwrites the text, so the last element is the one displayed.
			for (int i = 0; i < text.Length; i++)
			{
				doorText.text = text[i];
			}
			
			// The sprite array must not be empty; only its first sprite is used.
			image.sprite = sprite[0];
		}
		
		else
		{
			for (int i = 0; i < text.Length; i++)
			{
				valueText.text = sign + text[i];
			}
		}
	}

	/// <summary>
	/// Writes valueText only and leaves which text object is active unchanged; a zero value prints
	/// as "+0".
	/// </summary>
	private void SetDoorCanvas(float value)
	{
		if (value < 0)
		{
			valueText.text = "-" + Mathf.Abs(value);
		}
		else 
		{
			valueText.text = "+" + value;
		}
	}

	private void OnDisable()
	{
		moveDoorSequence?.Kill();
	}

	private void OnTriggerEnter(Collider other) 
	{
		if (other.transform.CompareTag("Draggable")) 
		{
			// The collider is turned off first so the door fires only once while the object is
			// still overlapping it.
			col.enabled = false;

			if(value != 0)
				DestroyStacks();

			DoorOperation();
		}
	}
}
