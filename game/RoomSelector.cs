/*
 * Turns the left and right navigation buttons on or off from the current room index. It also
 * forwards each button's int value to the callback passed to Init, which must be called before any
 * press.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class RoomSelector : MonoBehaviour
{
    [SerializeField] private GameObject rightButton;
    [SerializeField] private GameObject leftButton;
    private Action<int> buttonPressed;
    
    public void Init(Action<int> buttonPressedAction)
    {
        buttonPressed = buttonPressedAction;
    }

    public void CheckRoomNumber(int totalRoomCount,int currentRoomNumber)
    {
        // With 3 rooms, index 0 disables left and index 2 disables right, and both are enabled at
        // index 1.
        if (currentRoomNumber<totalRoomCount-1) EnableRight();
        else DisableRight();
        if (currentRoomNumber!=0) EnableLeft();
        else DisableLeft();
    }

    private void EnableRight()
    {
        rightButton.GetComponent<Button>().interactable = true;
    }
    
    private void DisableRight()
    {
        rightButton.GetComponent<Button>().interactable = false;
    }
    
    private void EnableLeft()
    {
        leftButton.GetComponent<Button>().interactable = true;
    }
    
    private void DisableLeft()
    {
        leftButton.GetComponent<Button>().interactable = false;
    }

    public void OnButtonPressed(int value)
    {
        buttonPressed.Invoke(value);
    }
}
