/*
 * Handles a collectible money pile shown through a UI frame image. Callers set its colour and
 * amount. GetItem plays a quick squash, hides the frame, and flies a copy of it toward the camera.
 * When the flight ends, the amount is added to the money manager's total and Level.OnMoneyChanged
 * is raised.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityCommon.Audio;
using DG.Tweening;
using Lean.Pool;

public class ArcadeIdleMoneyPile : MonoBehaviour
{
    [SerializeField] public Image frameImage;
    [SerializeField] public Collider areaCol;
    [SerializeField] public int amount = 0;

    #region Color

    public void SwitchColor(Color targetColor)
    {
        frameImage.color = targetColor;
    }

    #endregion Color

    #region Amount

    public void SetAmount(int value)
    {
        amount = value;
    }

    public void GetItem()
    {
        // Squashes to 0.75 and back, taking 0.0125 s each way, before the copy is made.
        frameImage.transform.DOScale(.75f, .0125f).OnComplete(() => 
        {
            frameImage.transform.DOScale(1f, .0125f).OnComplete(() => 
            {
                GameObject copyObj = GameObject.Instantiate(frameImage.gameObject, frameImage.transform.parent);
                // Zeroes only alpha, keeping the RGB, so the original frame vanishes while the
                // copy flies.
                frameImage.color = new Color(frameImage.color.r, frameImage.color.g, frameImage.color.b, 0f);
                // Stops the flying copy from catching UI clicks.
                copyObj.GetComponent<Image>().raycastTarget = false;
                // The half-second despawn delay matches the half-second flight below.
                LeanPool.Despawn(copyObj, .5f);

                // The target is 6.5 units in front of the camera, 0.25 to its left and 2 below it.
                copyObj.transform.DOMove(Camera.main.transform.position + (Camera.main.transform.forward * 6.5f) - (Camera.main.transform.right * .25f) - (Camera.main.transform.up * 2f), .5f)
                .SetEase(Ease.InBack)
                .OnStart(() => AudioHandler.Instance.ProduceSoundImmediate(AudioHandler.Instance.coggsCollect))
                .OnComplete(() =>
                {
                    copyObj.transform.DOScale(0f, .075f);
                    // Money is credited only when the flight finishes, not when the pile is
                    // tapped.
                    FindObjectOfType<ArcadeIdleMoneyManager>().allMoney += amount;
                    // Clears the activator's flag on the area collider, if it has one.
                    if (areaCol.GetComponent<ArcadeIdlePickableMoneyActivator>())
                        areaCol.GetComponent<ArcadeIdlePickableMoneyActivator>().activated = false;
                    Level.OnMoneyChanged?.Invoke();
                });
            });
        });
    }

    #endregion Amount
}
