// Names the arcade-idle asset menu.
public static class ArcadeIdleScript
{
}
