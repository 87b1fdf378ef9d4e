// Scene names, as the build registers them.
public static class Constants
{
    public const string MAIN = "Main";
    // The garden is not part of this game: the player returns to the main scene.
    public const string PLAYER_GARDEN_SCENE = MAIN;
}
