/*
 * Wraps the CinemachineBrain found on the same GameObject in Awake and exposes its active virtual
 * camera. SetCamera and SetFollowObject do nothing.
 */
using UnityEngine;
using DG.Tweening;
using Cinemachine;

public class CameraBehaviour : MonoBehaviour
{
    public Camera mainCam;
    CinemachineBrain cinemachineBrain;
    Animator cameraAnimator;

    public ICinemachineCamera ActiveVirtualCamera
    {
        // Depends on Awake having already found the brain.
        get { return cinemachineBrain.ActiveVirtualCamera; }
    }

    void Awake()
    {
        cinemachineBrain = GetComponent<CinemachineBrain>();
    }

    public void SetCamera(MyVCam myVCam)
    {
    }

    public void SetFollowObject(Transform followObj)
    {
    }
}
