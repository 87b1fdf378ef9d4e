// The scenes, built in code the way the editor's scenes would hold them: objects with the game's
// components and their serialized fields set, assets made with ScriptableObject.CreateInstance,
// art as blank placeholders and prefabs as template objects.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
    public static void Register()
    {
        assets.Clear();
        Engine.RegisterScene(0, "Main", BuildMain);
        Engine.RegisterScene(1, "Rooms", BuildRooms);
        Engine.RegisterScene(2, "ArcadeIdle", BuildArcade);
    }

    // Scene 0: the runner with its loading screen, start screen, shop, level end and settings.
    static void BuildMain()
    {
        BuildRunner();
        BuildStacks();
        BuildLevelEnd();
        BuildAds();
    }

    static partial void BuildRunner();
    static partial void BuildStacks();
    static partial void BuildLevelEnd();
    static partial void BuildAds();
    static partial void BuildRoomsScene();
    static partial void BuildArcadeScene();

    static void BuildRooms() => BuildRoomsScene();
    static void BuildArcade() => BuildArcadeScene();

    // An object with the given components, under parent (or at the root).
    public static GameObject Make(string name, Transform parent = null, params Type[] components)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        foreach (var t in components) go.AddComponent(t);
        return go;
    }

    public static T Make<T>(string name, Transform parent = null) where T : Component =>
        Make(name, parent, typeof(T)).GetComponent<T>();

    // Sets a field (serialized, possibly private or inherited) as the scene file would.
    public static void Set(object target, string field, object value)
    {
        for (var t = target.GetType(); t != null; t = t.BaseType)
        {
            var f = t.GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (f != null) { f.SetValue(target, value); return; }
        }
        throw new MissingFieldException(target.GetType().Name, field);
    }

    // A template object the scene keeps for Instantiate.
    public static GameObject Prefab(GameObject go)
    {
        Engine.MarkPrefab(go);
        return go;
    }

    // An asset outlives the scenes that use it: the same one comes back by name on every load.
    public static T Asset<T>(string name) where T : ScriptableObject
    {
        if (assets.TryGetValue(name, out var found)) return (T)found;
        var a = ScriptableObject.CreateInstance<T>();
        a.name = name;
        assets[name] = a;
        return a;
    }

    static readonly Dictionary<string, ScriptableObject> assets = new Dictionary<string, ScriptableObject>();
}
