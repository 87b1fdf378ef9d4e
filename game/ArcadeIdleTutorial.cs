/*
 * Loops a tutorial hand that pulses in scale and moves back and forth between the first two points
 * of infinitePos. At least two points are required.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ArcadeIdleTutorial : MonoBehaviour
{
    [SerializeField] Image tutorialHand;
    [SerializeField] Transform[] infinitePos;

    void Start()
    {
        if (tutorialHand != null)
        {
            tutorialHand.transform.DOScale(new Vector3(0.1666667f, 0.1666667f, 0.1666667f), .25f).SetLoops(-1, LoopType.Restart).SetEase(Ease.Linear);

            // Parenting the hand to the first point lets the path use that point's local space, so
            // the second point is converted into it.
            tutorialHand.transform.SetParent(infinitePos[0]);
            tutorialHand.transform.localPosition = Vector3.zero;
            tutorialHand.transform.DOLocalPath(new Vector3[] {Vector3.zero,
            infinitePos[0].InverseTransformPoint(infinitePos[1].position),
            Vector3.zero}, .25f, PathType.CatmullRom, PathMode.Full3D, 1, null).SetLoops(-1, LoopType.Restart).SetEase(Ease.Linear);
        }
    }
}
