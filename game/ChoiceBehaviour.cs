/*
 * Holds one selectable choice in a choice list: its item and object, its image, price and text,
 * flags for purchase and rewarded watching, and whether it is owned. Init takes two int callbacks
 * of the same type as the private selection fields.
 */
using System;
using UnityCommon.Variables;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ChoiceBehaviour : MonoBehaviour
{
	public ChoiceType choiceType;
	[SerializeField]
	private GameObject selectedIndicator;
	[SerializeField]
	public GameObject priceButton;
	[SerializeField]
	public GameObject adButton;
	[SerializeField]
	public GameObject ownedText;
	public GameObject choiceObject;
	public RoomItem choiceItem;
	[SerializeField]
	private Image choiceImage;
	[SerializeField]
	private int priceAmount;
	[SerializeField]
	private TextMeshProUGUI priceText;
	public BoolVariable purchased;
	public BoolVariable rewardedWatched;
	/// <summary>
	/// These are private, so only this class can set them; Init receives callbacks of the same
	/// type.
	/// </summary>
	private Action<int> OnSetActiveIndex;
	private Action<int> OnItemSelected;
	public bool preview;
	[SerializeField]
	private int index;
	/// <summary>
	/// Unlike priceAmount and index, owned is private and not serialized, so it starts false on
	/// each load.
	/// </summary>
	private bool owned;

	public void SetPrice(int price) { }
	public void CheckPrice(int price) { }
	public void OwnedFix() { }
	public void SetImage(Sprite sprite) { }
	public void Init(Action<int> setActiveIndex, Action<int> ItemSelected) { }
	public void OnSelected() { }
	public void OnDeselected() { }
	private void ShowObject() { }
	private void HideObject() { }
	private void OwnItem() { }
	public void OnPurchased() { }
	public void OnWatched() { }
	public void RewardedButtonAction() { }
}
