/*
 * Adds a listener on Start so every click of the assigned button triggers a heavy vibration.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonVibrator : MonoBehaviour
{
    private void Start()
    {
        this.button.onClick.AddListener(delegate
        {
            VibrationManager.VibrateHeavy();
        });
    }

    [SerializeField]
    [HideInInspector]
    private Button button;
}
