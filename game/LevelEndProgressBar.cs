/*
 * Animates a fill bar with a moving shine marker and a "%n" counter over one second.
 * ResetPercentage restarts from zero and tweens to a target, UpdatePercentage tweens onward from
 * the current fill, and Unlocked swaps the counter for the unlocked text. The tweens are tied to
 * the fill, the shine and the counter text, so OnDestroy can kill them all.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class LevelEndProgressBar : MonoBehaviour
{
    public Image bgImage;
    public Image fillImage;
    [SerializeField] private Transform shineImage;
    [SerializeField] private TextMeshProUGUI percentageText;
    [SerializeField] private TextMeshProUGUI unlockedText;

    private int percentage = 0;

    private void Activate()
    {
        unlockedText.gameObject.SetActive(false);
        percentageText.gameObject.SetActive(true);
    }

    public void Unlocked()
    {
        unlockedText.gameObject.SetActive(true);
        percentageText.gameObject.SetActive(false);

        shineImage.gameObject.SetActive(false);
    }

    private void OnDestroy()
    {
        fillImage.DOKill();
        shineImage.DOKill();
        percentageText.DOKill();
    }

    public void SetImage(Sprite bgSprite, Sprite fillSprite)
    {
        bgImage.sprite = bgSprite;
        fillImage.sprite = fillSprite;
    }

    int GetPercentage()
    {
        return percentage;
    }

    void SetPercentage(int value)
    {
        unlockedText.gameObject.SetActive(false);
        percentageText.gameObject.SetActive(true);

        percentage = value;

        percentageText.text = $"%{percentage}";
    }

    /// <summary>
    /// Target is a percent from 0 to 100: 75 fills the bar to 0.75 and counts the text up to %75.
    /// </summary>
    public void ResetPercentage(int target)
    {
        SetPercentage(0);

        fillImage.fillAmount = 0;
        shineImage.localPosition = new Vector3(-10, -6.5f, 0);

        Activate();

        DOVirtual.Int(0, target, 1, SetPercentage).SetTarget(percentageText);

        float ratio = (float) target / 100;
        
        fillImage.DOFillAmount(ratio, 1);
        // Shine x is ratio × 420 − 10. A ratio of 0 puts it at −10 (the reset position), 0.5 at
        // 200, and 1 at 410.
        shineImage.DOLocalMoveX(ratio * 420 - 10, 1);
    }
    
    /// <summary>
    /// Target here is a ratio from 0 to 1. The text stays at %0 because no counter tween runs.
    /// </summary>
    public void ResetPercentage(float target)
    {
        SetPercentage(0);

        fillImage.fillAmount = 0;
        shineImage.localPosition = new Vector3(-10, -6.5f, 0);

        Activate();

        fillImage.DOFillAmount(target, 1);
        shineImage.DOLocalMoveX(target * 420 - 10, 1);
    }

    public void UpdatePercentage(float ratio, System.Action action = null)
    {
        // The counter, fill and shine run from the old percentage to the new one.
        var start = (int) (fillImage.fillAmount * 100);
        // The start value is truncated: a fill of 0.456 starts the counter at 45. The action runs
        // when the counter tween finishes.
        var end = (int) (ratio * 100);
        
        Activate();
        
        DOVirtual.Int(start, end, 1, SetPercentage).SetTarget(percentageText).OnComplete(() => action?.Invoke());
        fillImage.DOFillAmount(ratio, 1);
        shineImage.DOLocalMoveX(ratio * 420 - 10, 1);
    }
}
