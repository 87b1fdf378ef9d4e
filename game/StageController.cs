// Shooting-stage flags; the hands pull their stacks in faster once the stage is set up and not shooting.
public static class StageController
{
    public static bool initialized;
    public static bool shooting0;
}
