// Stand-in for NiceVibrations (MoreMountains.NiceVibrations): a haptic call logs "Haptic: <type>".
using UnityEngine;

namespace MoreMountains.NiceVibrations
{
    public enum HapticTypes { LightImpact, HeavyImpact }

    public static class MMVibrationManager
    {
        public static void Haptic(HapticTypes type, bool defaultToRegularVibrate, bool alsoRumble, MonoBehaviour coroutineSupport) =>
            Debug.Log("Haptic: " + type);
    }
}
