// Starts a scene the way the host does, on fresh engine state, for the tests.
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class World
{
    public static void Start(int scene)
    {
        Engine.Reset();
        Engine.ThrowExceptions = true;
        PlayerPrefs.DeleteAll();
        var data = Path.Combine(Path.GetTempPath(), "game-tests");
        if (Directory.Exists(data)) Directory.Delete(data, true);
        Application.persistentDataPath = data;
        Scenes.Register();
        Engine.LoadScene(scene);
    }

    public static void Run(params string[] commands)
    {
        foreach (var c in commands) Commands.Run(c);
    }
}
