/*
 * Runs the game's scripts on the stub engine from the console. Main calls Begin, then passes each
 * input line to Command until input ends or the game quits. Begin resets the engine and the
 * scripts' statics, installs Scenes as the scene builder and runs one frame, which loads scene 0.
 * Most commands end with Engine.Frame, so lifecycle calls, coroutines and scene loads take effect
 * before the next line is read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: does the engine's part for the game's scripts. It builds the scenes, runs frames of
/// 1/60 s and takes one command a line, each standing for what a player's touch or the physics does.
/// </summary>
public static class Game
{
    public static void Main()
    {
        Begin();
        string line;
        // The loop ends at the end of input, or when Command returns false after 'quit' or once a
        // script has called Application.Quit.
        while ((line = Console.ReadLine()) != null && Command(line)) { }
    }

    /// <summary>
    /// Settable static fields of the scripts' assembly, with the values read at the first Begin;
    /// each later Begin writes them back, so a restart within one process sees the statics of a
    /// fresh one.
    /// </summary>
    static Dictionary<FieldInfo, object> initialStatics;

    /// <summary>Starts the game as a new process would: the scripts' statics as they were at the first start, scene 0 loaded and one frame run.</summary>
    public static void Begin()
    {
        Engine.Reset();
        // Read once, after Engine.Reset and before any frame has run, so no script has changed
        // them yet; const and readonly fields are left out.
        initialStatics ??= typeof(Cyvoro_Main_Menu).Assembly.GetTypes()
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .Where(f => !f.IsLiteral && !f.IsInitOnly)
            .ToDictionary(f => f, f => f.GetValue(null));
        foreach (var (field, value) in initialStatics) field.SetValue(null, value);
        Engine.SceneNames = Scenes.Names;
        Engine.BuildScene = Scenes.Build;
        Engine.LoadScene(0);
        Engine.Frame();
    }

    /// <summary>Carries out one command; false once the game has quit.</summary>
    public static bool Command(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        try
        {
            switch (words[0])
            {
                case "quit":
                    return false;
                case "call":
                    // The first component whose own type declares a public instance method of that
                    // name is called; inherited methods don't count, so 'call menu play' needs
                    // play declared on a script of the menu object.
                    var button = Find(words[1]).GetComponents<Component>()
                        .FirstOrDefault(c => c.GetType().GetMethod(words[2], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null)
                        ?? throw new ArgumentException($"no method {words[2]} on {words[1]}");
                    Engine.Call(button, words[2]);
                    Engine.Frame();
                    break;
                case "key":
                    Engine.Press(Enum.Parse<KeyCode>(words[1]));
                    Engine.Frame();
                    break;
                case "wait":
                    // Seconds become frames: 'wait 1' gives round(1 / (1/60)) = 60 frames and
                    // 'wait 0.05' gives 3; the loop stops early once a script quits the game.
                    for (int i = (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) / Engine.FrameTime); i > 0 && !Engine.Quitted; i--)
                        Engine.Frame();
                    break;
                case "enter":
                    GameObject one = Find(words[1]), other = Find(words[2]);
                    // Each side's components get OnTriggerEnter with the other side's first
                    // Collider, or null if it has none.
                    foreach (var c in one.GetComponents<Component>()) Engine.Call(c, "OnTriggerEnter", other.GetComponent<Collider>());
                    foreach (var c in other.GetComponents<Component>()) Engine.Call(c, "OnTriggerEnter", one.GetComponent<Collider>());
                    Engine.Frame();
                    break;
                case "set":
                    // The first component with a field or property of exactly that name wins. The
                    // text is converted in the invariant culture, so 'set cr1 speed 12.5' stores
                    // 12.5f; a type it cannot convert to throws InvalidCastException, which is
                    // printed below.
                    var (owner, member) = Find(words[1]).GetComponents<Component>()
                        .SelectMany(c => c.GetType().GetMember(words[2]).Select(m => (c, m)))
                        .FirstOrDefault(x => x.m is FieldInfo || x.m is PropertyInfo);
                    if (member is FieldInfo field) field.SetValue(owner, Convert.ChangeType(words[3], field.FieldType, CultureInfo.InvariantCulture));
                    else if (member is PropertyInfo property) property.SetValue(owner, Convert.ChangeType(words[3], property.PropertyType, CultureInfo.InvariantCulture));
                    else throw new ArgumentException($"no member {words[2]} on {words[1]}");
                    break;
                case "show" when words.Length == 1:
                    Engine.Print($"scene {Application.loadedLevel} {Application.loadedLevelName}, timeScale {Text(Time.timeScale)}, volume {Text(AudioListener.volume)}, pause {AudioListener.pause}");
                    foreach (var root in Engine.Objects.Where(o => o.transform.parent == null)) ShowTree(root, 0);
                    break;
                case "show":
                    Show(Find(words[1]));
                    break;
                default:
                    Engine.Print("no such command: " + words[0]);
                    break;
            }
        }
        catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException || e is InvalidCastException)
        {
            // An IndexOutOfRangeException here means a missing word, as in 'key' alone; exceptions
            // of any other type are not caught and end Main.
            Engine.Print(e is IndexOutOfRangeException ? "too few words for " + words[0] : e.Message);
        }
        return !Engine.Quitted;
    }

    /// <summary>An object by its name, shown or hidden; "parent/child" picks one of several of a name.</summary>
    static GameObject Find(string path)
    {
        // Each segment matches the first object in creation order, hidden or not, that has the
        // previous match as itself or as an ancestor at any depth, so 'garage/coins' finds coins
        // anywhere under garage.
        GameObject found = null;
        foreach (var name in path.Split('/'))
            found = Engine.Objects.FirstOrDefault(o => o.name == name && (found is null || o.Lineage().Contains(found)))
                ?? throw new ArgumentException("no object named " + path);
        return found;
    }

    /// <summary>
    /// Indents two spaces a level and lists children in creation order, scanning the whole world
    /// once for each object.
    /// </summary>
    static void ShowTree(GameObject o, int depth)
    {
        Engine.Print($"{new string(' ', 2 * depth)}{o.name} {(o.activeSelf ? "on" : "off")}");
        foreach (var child in Engine.Objects.Where(c => c.transform.parent == o.transform)) ShowTree(child, depth + 1);
    }

    static void Show(GameObject o)
    {
        Engine.Print($"{o.name}: {(o.activeSelf ? "on" : "off")}, tag {o.tag}");
        foreach (var c in o.GetComponents<Component>())
        {
            // Public fields and properties, instance and static, except those declared on
            // Component and Object, such as gameObject and name.
            var members = c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy)
                .Where(m => (m is FieldInfo || m is PropertyInfo) && m.DeclaringType != typeof(Component) && m.DeclaringType != typeof(UnityEngine.Object))
                .Select(m => $"{m.Name}={Text(m is FieldInfo f ? f.GetValue(c) : ((PropertyInfo)m).GetValue(c))}");
            Engine.Print($"  {c.GetType().Name}: {string.Join(", ", members)}");
        }
    }

    /// <summary>
    /// Order matters: a destroyed object equals null and prints as null, and string comes before
    /// IEnumerable so text is not split into characters; floats keep up to three decimals, so 1/60
    /// prints 0.017.
    /// </summary>
    static string Text(object value) => value switch
    {
        UnityEngine.Object o when o == null => "null",
        UnityEngine.Object o => o.name,
        float f => f.ToString("0.###", CultureInfo.InvariantCulture),
        string s => s,
        IEnumerable list => "[" + string.Join(", ", list.Cast<object>().Select(Text)) + "]",
        null => "null",
        _ => value.ToString(),
    };
}
