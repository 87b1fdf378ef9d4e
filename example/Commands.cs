// The host's typed commands: frames, one finger on the screen, button presses, scene-event calls
// and read-outs of the texts, objects and saved preferences.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
    /// <summary>
    /// Invariant culture for all number parsing and printing here, so "1.5" means one and a half
    /// whatever the machine's locale.
    /// </summary>
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    // Runs one command line; false on quit.
    public static bool Run(string line)
    {
        // Runs of spaces collapse, so "  frames   3 " becomes ["frames", "3"]; a blank line
        // returns true and the input loop keeps going.
        var a = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0) return true;
        // Any error is printed and the loop continues, unless Engine.ThrowExceptions is set, when
        // the filter lets it propagate to the caller.
        try { return Run(a); }
        catch (Exception e) when (!Engine.ThrowExceptions)
        {
            // Methods that Call runs through reflection arrive wrapped in
            // TargetInvocationException; one level is unwrapped so the method's own error is
            // shown.
            var inner = e is TargetInvocationException t ? t.InnerException : e;
            Console.WriteLine($"{inner.GetType().Name}: {inner.Message}");
            return true;
        }
    }

    static bool Run(string[] a)
    {
        // A missing argument, as in "touch 10", throws IndexOutOfRangeException and a bad number
        // throws FormatException; both end up in the caller's catch.
        switch (a[0])
        {
            case "quit": return false;
            case "frames": Frames(a.Length > 1 ? int.Parse(a[1]) : 1); break;
            // The pointer is held down at X Y, and one frame runs so the scene sees it.
            case "touch": Input.SetPointer(new Vector2(F(a[1]), F(a[2])), true); Frames(1); break;
            case "move": Input.SetPointer(new Vector2(F(a[1]), F(a[2])), true); Frames(1); break;
            case "release": Input.SetPointer(Input.mousePosition, false); Frames(1); break;
            // press and show rejoin the remaining words, so a name with spaces works ("show Main
            // Camera"); call takes single-word names.
            case "press": Press(string.Join(" ", a.Skip(1))); break;
            case "call": Call(a[1], a[2], a.Skip(3).ToArray()); break;
            case "texts": Texts(); break;
            case "show": Show(string.Join(" ", a.Skip(1))); break;
            case "prefs": foreach (var e in PlayerPrefs.Entries) Console.WriteLine($"{e.Key} = {e.Value}"); break;
            default: Console.WriteLine($"unknown command: {a[0]}"); break;
        }
        return true;
    }

    public static void Frames(int n)
    {
        for (int i = 0; i < n; i++) Engine.Step();
    }

    static float F(string s) => float.Parse(s, Inv);

    /// <summary>
    /// Among objects sharing a name, an active one wins; OrderBy is stable, so ties keep AllObjects
    /// order, as with the two "Lamp" objects scene 0 builds. Null when nothing matches.
    /// </summary>
    public static GameObject Find(string name) =>
        Engine.AllObjects.Where(o => o.name == name).OrderBy(o => o.activeInHierarchy ? 0 : 1).FirstOrDefault();

    static void Press(string name)
    {
        var go = Find(name);
        var button = go != null ? go.GetComponent<Button>() : null;
        // Refuses, with a message, a missing object, one without a Button, one inactive in the
        // hierarchy, or a non-interactable button.
        if (button == null || !go.activeInHierarchy || !button.interactable) { Console.WriteLine($"no active button {name}"); return; }
        Console.WriteLine($"pressed {name}");
        button.onClick.Invoke();
        Frames(1);
    }

    static void Call(string name, string target, string[] args)
    {
        var go = Find(name);
        // Splits at the last dot: "ShopManager.OnCoupleSelected" gives the type name
        // "ShopManager", matched without namespace, and the method "OnCoupleSelected".
        var dot = target.LastIndexOf('.');
        var comp = go?.GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == target.Substring(0, dot));
        // The first public instance method with that name and argument count is taken; parameter
        // types are not compared.
        var method = comp?.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
            .FirstOrDefault(m => m.Name == target.Substring(dot + 1) && m.GetParameters().Length == args.Length);
        if (method == null) { Console.WriteLine($"no {target} on {name}"); return; }
        var values = method.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
        var result = method.Invoke(comp, values);
        // Void methods print "called ..."; others print the returned value. One frame runs
        // afterwards.
        Console.WriteLine(method.ReturnType == typeof(void) ? $"called {target}" : $"{target} = {result}");
        Frames(1);
    }

    // An argument is a value, or the name of a scene object when the method takes an object.
    static object Convert(string s, Type t) =>
        t == typeof(GameObject) ? Find(s) :
        typeof(Component).IsAssignableFrom(t) ? Find(s)?.GetComponent(t) :
        t.IsEnum ? Enum.Parse(t, s) : System.Convert.ChangeType(s, t, Inv);

    static void Texts()
    {
        // Only objects active in the hierarchy and only enabled components are listed, legacy Text
        // and TextMeshPro alike.
        foreach (var go in Engine.AllObjects.Where(o => o.activeInHierarchy))
        {
            foreach (var t in go.GetComponents<Text>()) if (t.enabled) Console.WriteLine($"{go.name}: {t.text}");
            foreach (var t in go.GetComponents<TMP_Text>()) if (t.enabled) Console.WriteLine($"{go.name}: {t.text}");
        }
    }

    static void Show(string name)
    {
        var go = Find(name);
        if (go == null) { Console.WriteLine($"no object {name}"); return; }
        var tr = go.transform;
        Console.WriteLine($"{go.name}: active {go.activeSelf} (in hierarchy {go.activeInHierarchy}) position {tr.position} rotation {tr.eulerAngles} scale {tr.localScale}");
        foreach (var c in go.GetComponents<Component>())
        {
            Console.WriteLine($"  {c.GetType().Name}");
            const BindingFlags own = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;
            // Walks from the component's own type up the base chain and stops before the engine
            // base classes; DeclaredOnly lists each level's own members once. A Transform prints
            // no members.
            for (var t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Transform); t = t.BaseType)
            {
                // For types from the engine's own assembly, public properties and public fields
                // are listed; for game types, public fields and [SerializeField] non-public ones
                // are listed, without properties.
                bool stub = t.Assembly == typeof(Component).Assembly;
                if (stub)
                    foreach (var p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                        if (p.GetIndexParameters().Length == 0 && Simple(p.GetValue(c), out var text))
                            Console.WriteLine($"    {p.Name} = {text}");
                foreach (var f in t.GetFields(own))
                    if ((f.IsPublic || !stub && f.IsDefined(typeof(SerializeField))) && Simple(f.GetValue(c), out var text))
                        Console.WriteLine($"    {f.Name} = {text}");
            }
        }
    }

    static bool Simple(object v, out string text)
    {
        // An asset with a Value property prints as its name and value, e.g. "SpeedLevel (2)". An
        // object that tests false gives no text, like null, so that member is skipped. Collections
        // print their count, and numbers use the invariant culture.
        text = v switch
        {
            null => null,
            UnityEngine.Object o when o && o is ScriptableObject && o.GetType().GetProperty("Value") is PropertyInfo value => $"{o.name} ({value.GetValue(o)})",
            UnityEngine.Object o => o ? o.name : null,
            string s => s,
            ICollection c => $"{c.Count} items",
            IFormattable f => f.ToString(null, Inv),
            ValueType vt => vt.ToString(),
            _ => null
        };
        return text != null;
    }
}
