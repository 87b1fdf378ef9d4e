/*
 * Switches an upgrade button between a rewarded-video look and a free look. EnableRewardedButton
 * makes the button clickable with a white normal colour and the active sprite, shows the video
 * icon and first child, hides the free label, enables ButtonClickRw, shakes the icon and raises
 * OnRewardedIconReady. DisableRewardedButton reverses most of these without touching the colour,
 * and stops the shake.
 */
using MoreMountains.NiceVibrations;
using UnityCommon.Variables;
using UnityEngine;
using UnityEngine.UI;

public class UpgradeButtonRw : MonoBehaviour
{
    public void ScaleObject(float scale)
    {
        base.transform.localScale = new Vector3(scale, scale, scale);
    }

    public void EnableRewardedButton()
    {
        this.rewardedButton.interactable = true;
        ColorBlock colors = this.rewardedButton.colors;
        colors.normalColor = new Color(1f, 1f, 1f, 1f);
        this.rewardedButton.colors = colors;
        this.freeText.gameObject.SetActive(false);
        // The event is raised only while the shared flag is set; clearing it here stops later
        // calls from raising it again.
        if (GeneralValues.firstTimeUpgradeIcon)
        {
            GeneralValues.firstTimeUpgradeIcon = false;
            GeneralEvents.OnFirstVideoIconReady.Raise();
        }
        base.GetComponent<ButtonClickRw>().enabled = true;
        this.videoImage.enabled = true;
        this.rewardedButton.transform.GetChild(0).gameObject.SetActive(true);
        GeneralEvents.OnRewardedIconReady.Raise();
        this.rewardedButton.GetComponent<Image>().sprite = this.buttonImage;
        this.rewardedButton.interactable = true;
        this.iconShake.ShakeIcon();
        // Unlike the air fan, this haptic ignores the Haptic preference.
        MMVibrationManager.Haptic(HapticTypes.LightImpact, false, true, null);
        // Marks the level's rewarded use as not yet spent; DisableRewardedButton leaves this value
        // unchanged.
        this.levelRewardedSpent.Value = false;
    }

    public void DisableRewardedButton()
    {
        this.rewardedButton.interactable = false;
        this.rewardedButton.transform.GetChild(0).gameObject.SetActive(false);
        base.GetComponent<ButtonClickRw>().enabled = false;
        this.videoImage.enabled = false;
        this.freeText.gameObject.SetActive(true);
        this.iconShake.StopShake();
        this.rewardedButton.GetComponent<Image>().sprite = this.disabledButtonImage;
    }

    [SerializeField]
    public Button rewardedButton;

    [SerializeField]
    private Text freeText;

    [SerializeField]
    private Image videoImage;

    [SerializeField]
    private VideoIconShake iconShake;

    [SerializeField]
    private Sprite buttonImage;

    [SerializeField]
    private Sprite disabledButtonImage;

    [SerializeField]
    private BoolVariable levelRewardedSpent;
}
