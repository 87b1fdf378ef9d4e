using DG.Tweening;
using UnityEngine;

// Pulses a stack when food is added to it.
public class MoneyAnimation0 : MonoBehaviour
{
    public void MoneyAnimation00()
    {
        transform.DOPunchScale(Vector3.one * 0.2f, 0.3f);
    }
}
