/// <summary>
/// Holds a single AdStatus instance, shared by every caller and never reassigned.
/// </summary>
public static class Prefs
{
    public static readonly AdStatus adStatus = new AdStatus();
}
