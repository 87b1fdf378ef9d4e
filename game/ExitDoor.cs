using DG.Tweening;
using UnityEngine;

// The level's exit door, swung open on success.
public class ExitDoor : MonoBehaviour
{
    [SerializeField] private Transform door;

    public void Open()
    {
        door.DOLocalRotate(new Vector3(0f, 90f, 0f), 0.5f);
    }
}
