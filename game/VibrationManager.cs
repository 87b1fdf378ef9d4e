using MoreMountains.NiceVibrations;

/// <summary>
/// Haptics that follow the saved haptic setting.
/// </summary>
public static class VibrationManager
{
    public static void VibrateHeavy()
    {
        if (Preferences.GetBool(Preferences.Haptic, true))
        {
            MMVibrationManager.Haptic(HapticTypes.HeavyImpact, false, true, null);
        }
    }
}
