// Ids of the Signals event bus.
public enum EventID
{
    PLAYER_WON,
    DISABLE_FIREWORK,
    ENABLE_FIREWORK
}
