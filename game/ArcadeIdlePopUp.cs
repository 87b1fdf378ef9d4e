/*
 * Runs a pop-up with an item image and button text whose panel slides in to its anchor and out 400
 * units below.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using UnityCommon.Variables;

public class ArcadeIdlePopUp : MonoBehaviour
{
    public Image itemImage;
    [SerializeField] RectTransform popUp;

    [SerializeField] TextMeshProUGUI buttonText;
    
    #region Pop Up

    public void SetImage(Sprite targetSprite)
    {
        itemImage.sprite = targetSprite;
        // Resizes the image to the sprite's own pixel size so sprites of different sizes are not
        // stretched.
        itemImage.SetNativeSize();
    }

    public void SetButtonText(string message)
    {
        buttonText.text = message;
    }

    public void MoveIn()
    {
        popUp.DOAnchorPos(Vector2.zero, .25f);
    }

    public void MoveOut()
    {
        popUp.DOAnchorPos(new Vector2(0f, -400f), .25f);
    }

    #endregion Pop Up
}
