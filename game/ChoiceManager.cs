using System;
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
    private Action<int> choiceAction;
    private Action tutorialDone;

    // A newly clicked item starts with no question, answers or answer action left from an earlier puzzle.
    public void Init()
    {
        choiceAction = null;
        SetItemTitleText("");
        foreach (var choice in choices) choice.gameObject.SetActive(false);
    }

    // The question goes in the title and each answer on a choice; choosing one answers.
    public void InitPuzzle(string question, string[] answers, Action<int> onAnswer)
    {
        choiceAction = onAnswer;
        SetItemTitleText(question);
        for (var i = 0; i < choices.Length; i++)
        {
            choices[i].gameObject.SetActive(i < answers.Length);
            if (i < answers.Length) choices[i].GetComponentInChildren<TextMeshProUGUI>().text = answers[i];
        }
        ShowUI();
    }

    // The tutorial is done when the player closes the panel.
    public void InitTutorial(Action onDone)
    {
        tutorialDone = onDone;
    }

	/// <summary>
	/// newItem defaults to false; SetChoices takes the same four arguments with newItem required.
	/// </summary>
	public void Init(LevelEndRoomItem currentItem, RoomItem currentRoomItem, Transform activeRoom, bool newItem = false) { }
    private void SetItemTitleText(string titleText) { itemTitleText.text = titleText; }
    public void SetChoices(LevelEndRoomItem currentItem, RoomItem currentRoomItem, Transform activeRoom, bool newItem) { }
    public void SetActiveIndex(int index) { choiceAction?.Invoke(index); }
    /// <summary>
    /// Takes an index alongside SetActiveIndex, which also takes one.
    /// </summary>
    public void DeselectAll(int index) { }
	public void ShowUI() { hidden = false; gameObject.SetActive(true); }
	public void HideUI()
	{
		hidden = true;
		gameObject.SetActive(false);
		tutorialDone?.Invoke();
		tutorialDone = null;
	}
    public void RemoveHiddenObjects() { }
    public void SetStartPos() { }
}
