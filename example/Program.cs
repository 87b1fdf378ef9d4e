// The console host: plays the engine's part. It registers the scenes, loads the one asked for
// (scene 0 unless an index is given) and runs the commands typed on standard input.
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.Register();
        Engine.LoadScene(args.Length > 0 ? int.Parse(args[0]) : 0);
        Console.WriteLine("ready: frames N, touch X Y, move X Y, release, press NAME, call NAME Component.Method [args], texts, show NAME, prefs, quit");
        string line;
        while ((line = Console.ReadLine()) != null && Commands.Run(line)) { }
        PlayerPrefs.Save();
    }
}
