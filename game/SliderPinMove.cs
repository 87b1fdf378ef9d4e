/*
 * Picks a reward multiplier with a moving pin. Start loops a linear tween of the pin toward x =
 * 250 over 1.5 seconds, jumping back each loop; Update clamps x to −250..250 while the game mode
 * is GameStarted and the pin is running. StopPin halts the pin, and only if the pin passes a
 * position test against the reward text does it take the nearest slot's multiplier, which
 * GetMultiplier and Multiplier expose.
 */
using DG.Tweening;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityCommon.Variables;
using UnityEngine;
using UnityEngine.UI;

public class SliderPinMove : MonoBehaviour
{
    public int Multiplier
    {
        get
        {
            return this.multiplier;
        }
        set
        {
            this.multiplier = value;
        }
    }

    private void Awake()
    {
        this.rectTransform = base.GetComponent<RectTransform>();
    }

    private void Start()
    {
        this.myTween = this.rectTransform.DOLocalMove(new Vector2(250f, 0f), 1.5f, false).SetEase(Ease.Linear)
            .SetLoops(-1, LoopType.Restart);
    }

    private void Update()
    {
        if (GeneralValues.gameMode != GeneralValues.GameModes.GameStarted)
        {
            return;
        }
        if (this.pinStopped)
        {
            return;
        }
        this.rectTransform.localPosition = new Vector2(Mathf.Clamp(this.rectTransform.localPosition.x, -250f, 250f), 0f);
    }

    public void StopPin()
    {
        this.myTween.Kill(false);
        this.pinStopped = true;
        // The x is floored and then pushed 25 units away from zero, and the multiplier is taken
        // only if that point is at or left of the reward text's x. E.g. with the text at 0, a pin
        // at −100.4 gives −126 and is taken; a pin at 100 gives 125 and is not, so the multiplier
        // keeps its old value.
        float position = Mathf.Floor(this.rectTransform.localPosition.x);
        if (position < 0f)
        {
            position -= 25f;
            if ((int)position <= (int)this.rewardAmount.gameObject.GetComponent<RectTransform>().localPosition.x)
            {
                // This is read before SetText below, so it holds the label shown before this stop.
                GeneralValues.lastLevelCompleted3XRwMoneyMultiplier = this.rewardAmount.gameObject.GetComponent<RectTransform>().GetComponent<TextMeshProUGUI>().text;
                this.multiplier = this.GetMultiplierUnderPin();
                this.rewardAmount.SetText(this.multiplier);
            }
        }
        else
        {
            position += 25f;
            if ((int)position <= (int)this.rewardAmount.gameObject.GetComponent<RectTransform>().localPosition.x)
            {
                GeneralValues.lastLevelCompleted3XRwMoneyMultiplier = this.rewardAmount.gameObject.GetComponent<RectTransform>().GetComponent<TextMeshProUGUI>().text;
                this.multiplier = this.GetMultiplierUnderPin();
                this.rewardAmount.SetText(this.multiplier);
            }
        }
    }

    // The slot whose centre is nearest the pin gives the multiplier.
    private int GetMultiplierUnderPin()
    {
        // First throws if targets is empty.
        return this.targets.OrderBy(t => Mathf.Abs(t.transform.localPosition.x - this.rectTransform.localPosition.x)).First().xAmount;
    }

    public int GetMultiplier()
    {
        return this.multiplier;
    }

    private Tween myTween;

    private int multiplier;

    [SerializeField]
    private RewardAmountSetter rewardAmount;

    [SerializeField]
    private LevelCompleted3XTarget[] targets;

    private RectTransform rectTransform;

    private bool pinStopped;
}
