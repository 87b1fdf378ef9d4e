using System;

namespace GameEvents
{
    // Game-wide events: the screen being tapped or released.
    public static class GameEvent
    {
        public static event Action<bool> TappingScreenHandler;

        public static void TriggerTappingScreen(bool isTapping)
        {
            TappingScreenHandler?.Invoke(isTapping);
        }
    }
}
