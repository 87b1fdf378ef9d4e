using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Slides the image's fill to a target amount in half a second.
/// </summary>
public class UISlideFillAnim : MonoBehaviour
{
    public void Animate(float target)
    {
        GetComponent<Image>().DOFillAmount(target, 0.5f);
    }
}
