/*
 * Shows a rewarded ad for the source id when the button is clicked, pausing the game through
 * TimeScaleManager until one of the three callbacks arrives, then resuming it and firing
 * onSuccess, onFail or onTimeout. While an ad is pending, isInProgress turns further clicks into
 * no-ops and the button is not interactable. Start puts the button in its ready state with a
 * pulsing progress image.
 */
using DG.Tweening;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class RewardedButton : MonoBehaviour
{
    private void Start()
    {
        this.ResetButton(true);
    }

    /// <summary>
    /// Starts a looping pulse that scales to 1.2 and back over 0.4 seconds, replacing the previous one.
    /// </summary>
    private void ResetButton(bool activate = true)
    {
        this.button.interactable = true;
        this.imgVideo.gameObject.SetActive(activate);
        this.scaleSeq?.Kill();
        this.scaleSeq = DOTween.Sequence();
        this.scaleSeq.SetEase(Ease.Linear).Append(this.imgProgress.transform.DOScale(1.2f, 0.2f).SetEase(Ease.OutBack)).Append(this.imgProgress.transform.DOScale(1f, 0.2f).SetEase(Ease.InBack)).SetLoops(-1);
    }

    public void TryShowRewarded()
    {
        if (this.isInProgress)
            return;
        this.isInProgress = true;
        this.button.interactable = false;
        // The level is captured before the ad, so RewardedManager gets the level at click time.
        int currentLevel = GeneralValues.currentLevel;
        TimeScaleManager.Instance.IsGameActive = false;
        Rewarded.Rewarded_ShowBySource(this.id, delegate {
            RewardedManager.ShowAds(currentLevel);
            this.isInProgress = false;
            TimeScaleManager.Instance.IsGameActive = true;
            // Success hides the video icon and restarts the pulse, but leaves the button
            // interactable.
            this.ResetButton(false);
            this.onSuccess.Invoke();
        }, delegate {
            TimeScaleManager.Instance.IsGameActive = true;
            this.isInProgress = false;
            // Failure and timeout re-enable the button and keep the video icon shown.
            this.button.interactable = true;
            this.onFail.Invoke();
        }, delegate {
            TimeScaleManager.Instance.IsGameActive = true;
            this.isInProgress = false;
            this.button.interactable = true;
            this.onTimeout.Invoke();
        });
    }

    public Button button;

    public Image imgVideo;

    public Image imgProgress;

    public string id;

    public int lvlOffset;

    public UnityEvent onSuccess;

    public UnityEvent onFail;

    public UnityEvent onTimeout;

    private bool isInProgress;

    private DG.Tweening.Sequence scaleSeq;
}
