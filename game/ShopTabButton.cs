/*
 * Shows a tab as selected or unselected by swapping two child objects. Selecting hides
 * activeButton and shows deactiveButton, and deselecting does the reverse.
 */
using UnityEngine;
using TMPro;
using DG.Tweening;
using UnityEngine.UI;

public class ShopTabButton : MonoBehaviour
{
    [SerializeField] GameObject activeButton;
    [SerializeField] GameObject deactiveButton;

    public void OnSelected()
    {
        SelectButton();
    }

    public void OnDeselected()
    {
        DeselectButton();
    }

    void SelectButton()
    {
        activeButton.SetActive(false);
        deactiveButton.SetActive(true);
    }

    void DeselectButton()
    {
        activeButton.SetActive(true);
        deactiveButton.SetActive(false);
    }
}
