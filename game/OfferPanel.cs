/*
 * Shows an offer panel. Init writes the item name into the title and starts the icon shake, and
 * Show activates the panel; the panel also holds images, button texts and a shine rect.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class OfferPanel : MonoBehaviour
{
    [Header("Images")]
    public Image coupleImage;
    public Image moneyImage;

    [Header("Buttons")]
    public GameObject getItButton;
    public GameObject loseItButton;
    [SerializeField]
    public TextMeshProUGUI getButtonText;
    [SerializeField]
    public TextMeshProUGUI loseButtonText;
    [SerializeField]
    public TextMeshProUGUI typeTitleText;
    [SerializeField]
    private RectTransform shineRect;
    [SerializeField]
    private VideoIconShake shaker;

    private float continueButtonWaitTime { get; }

    public void Init(string itemName)
    {
        typeTitleText.text = itemName;
        shaker.ShakeIcon();
    }

    /// <summary>
    /// Show only activates the object, so the title keeps whatever text Init last wrote.
    /// </summary>
    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void SetCoupleImage(Sprite sprite) { }
    public void SetMoneyImage(Sprite sprite) { }
    private void ShowLoseItButton() { }
}
