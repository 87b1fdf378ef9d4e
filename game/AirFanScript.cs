/*
 * When a PlayerScript collider enters this trigger, a light haptic plays if the Haptic preference
 * is on (default true), then FanDamage runs on the player's BalloonDamage through a zero-delay
 * coroutine unless that balloon is gambling.
 */
using MoreMountains.NiceVibrations;
using UnityEngine;

public class AirFanScript : MonoBehaviour
{
    private void Awake()
    {
        this.col = base.GetComponent<Collider>();
        this.fanRotate = base.GetComponent<ObstacleRotateScript>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (!other.gameObject.GetComponent<PlayerScript>())
        {
            return;
        }
        if (Preferences.GetBool(Preferences.Haptic, true))
        {
            MMVibrationManager.Haptic(HapticTypes.LightImpact, false, true, null);
        }
        BalloonDamage balloonDamage = other.gameObject.GetComponent<BalloonDamage>();
        // The haptic has already played, so a gambling balloon vibrates but takes no damage.
        if (balloonDamage.IsGambling)
        {
            return;
        }
        base.StartCoroutine(IenumeratorMethods.DelayedAction(0f, delegate {
            balloonDamage.FanDamage();
        }));
    }

    private Collider col;

    private ObstacleRotateScript fanRotate;

    [SerializeField]
    private GameObject particle;
}
