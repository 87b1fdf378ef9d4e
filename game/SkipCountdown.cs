/*
 * StartTimer counts the text down from 10 over ten seconds, then hides the ring image, the text
 * and the video icon. It hides them early if the ring image leaves the active hierarchy.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SkipCountdown : MonoBehaviour
{
    private void Start()
    {
    }

    private float GetCounterTime()
    {
        return this.counterTime;
    }

    private void SetCounterTime(float value)
    {
        this.counterTime = value;
        this.counterText.SetText(Mathf.Ceil(value).ToString(), true);
    }

    public void StartTimer()
    {
        this.targetTime = 10;
        this.SetCounterTime(this.targetTime);
        DOTween.To(delegate(float x) {
            // x goes from 0 to 1, so the shown value falls from 10 to 1 and never reaches 0: x =
            // 0.5 gives 10 − 4.5 = 5.5, shown as 6.
            float value = this.targetTime - x * (this.targetTime - 1f);
            this.SetCounterTime(value);
            // Hiding early does not stop the tween.
            if (!this.counterImage.gameObject.activeInHierarchy)
            {
                this.DisableVisuals();
            }
        }, 0f, 1f, this.targetTime)
        .SetEase(Ease.Linear).OnComplete(delegate {
            this.DisableVisuals();
        });
    }

    private void DisableVisuals()
    {
        this.counterImage.enabled = false;
        this.videoImage.SetActive(false);
        this.counterText.enabled = false;
    }

    [SerializeField]
    private Image counterImage;

    [SerializeField]
    private GameObject videoImage;

    [SerializeField]
    private TextMeshProUGUI counterText;

    private float counterTime;

    private float targetTime;
}
