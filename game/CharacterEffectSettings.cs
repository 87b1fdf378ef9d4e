/*
 * Serializable tuning held in EffectManager.character. Each curve defaults to a linear ramp from 0
 * to 1, so at progress p it returns p.
 */
using UnityEngine;

/// <summary>
/// Tuning of the text and emoji pop-ups above a character.
/// </summary>
[System.Serializable]
public class CharacterEffectSettings
{
    public float textEmojiGap = 2f;
    public float textHeight = 1.5f;
    public float emojiHeight = 1.5f;
    public float textScaleStart = 0.5f;
    public float textScaleEnd = 1f;
    public AnimationCurve roundTextScaleCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
    public AnimationCurve roundTextTargetCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
    public float rotationAngle;
    /// <summary>
    /// EmojiScript.activate tilts by its rotationAngle plus a random offset within plus or minus
    /// its angleVariance; with these defaults, 0 and 15, that is -15 to 15 degrees.
    /// </summary>
    public float angleVariance = 15f;
    public AnimationCurve scaleCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
    public float popHeight = 0.5f;
    public AnimationCurve popDownScaleCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
    public AnimationCurve targetScaleCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
}
