using UnityEngine;
using TMPro;

public class ChoiceManager : MonoBehaviour
{
    /// <summary>
    /// The choices array and choiceItems are separate serialized lists set in the Inspector.
    /// </summary>
    [SerializeField]
    private ChoiceBehaviour[] choices;
    private LevelEndRoomItem item;
    [SerializeField]
    private RectTransform rectTransform;
    [SerializeField]
    private TextMeshProUGUI itemTitleText;
    [SerializeField]
    private RoomItem[] choiceItems;
    private bool hidden;
    [SerializeField]
    private ItemSelector itemSelector;

	/// <summary>
	/// newItem defaults to false; SetChoices takes the same four arguments with newItem required.
	/// </summary>
	public void Init(LevelEndRoomItem currentItem, RoomItem currentRoomItem, Transform activeRoom, bool newItem = false) { }
    private void SetItemTitleText(string titleText) { }
    public void SetChoices(LevelEndRoomItem currentItem, RoomItem currentRoomItem, Transform activeRoom, bool newItem) { }
    public void SetActiveIndex(int index) { }
    /// <summary>
    /// Takes an index alongside SetActiveIndex, which also takes one.
    /// </summary>
    public void DeselectAll(int index) { }
	public void ShowUI() { }
	public void HideUI() { }
    public void RemoveHiddenObjects() { }
    public void SetStartPos() { }
}
