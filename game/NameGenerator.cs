using UnityEngine;

/// <summary>
/// Makes a random player name such as "SwiftTiger42".
/// </summary>
public static class NameGenerator
{
    private static readonly string[] adjectives = { "Swift", "Lucky", "Brave", "Happy", "Golden", "Crazy" };
    private static readonly string[] nouns = { "Tiger", "Falcon", "Runner", "Panda", "Rocket", "Shark" };

    public static string GetUsername()
    {
        return adjectives[Random.Range(0, adjectives.Length)] + nouns[Random.Range(0, nouns.Length)] + Random.Range(10, 100);
    }
}
