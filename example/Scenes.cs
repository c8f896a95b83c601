/*
 * Turns three scene texts into objects when Engine asks for a build. Make reads one object a line
 * into GameObjects with parents, tags, components and hidden state; Build then links the objects a
 * few scripts need, and Wire fills each public GameObject or component field still empty by name.
 * All of this runs inside Engine's build, so hiding an object here triggers no lifecycle calls,
 * and Engine wakes the new active objects afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's three scenes in code. A scene is written one object a line: two spaces of
/// indent a level under its parent, "-" before a name that starts hidden, "#tag" after it, then
/// its components by type name.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Indexed by build index; Engine.SceneNames and SceneManager.LoadScene(string) rely on this
    /// order.
    /// </summary>
    public static readonly string[] Names = { "main_menu", "garage", "game play" };

    /// <summary>
    /// Component types of the scripts' assembly and of the engine stub, keyed by short name as
    /// scene lines write them; two types sharing a name would make ToDictionary throw.
    /// </summary>
    static readonly Dictionary<string, Type> ComponentTypes = typeof(Cyvoro_Main_Menu).Assembly.GetTypes()
        .Concat(typeof(GameObject).Assembly.GetTypes())
        .Where(t => typeof(Component).IsAssignableFrom(t))
        .ToDictionary(t => t.Name);

    static string Each(int from, int to, Func<int, string> line) =>
        string.Concat(Enumerable.Range(from, to - from + 1).Select(i => line(i) + "\n"));

    /// <summary>
    /// These lines carry four spaces of their own, which the raw strings below leave in place. So
    /// LevelsPanel and Lockimage2 to Lockimage10 sit at depth 2, as siblings under the selection
    /// panel above them.
    /// </summary>
    static readonly string LevelPanel = "    LevelsPanel\n" + Each(2, 10, i => $"    Lockimage{i}");

    static readonly string MainMenu = $"""
        music musicController AudioSource
        menu Cyvoro_Main_Menu AudioSource
          Main_menu
          soundON
          soundOFF
          musicON
          musicOFF
          -quitshow
          -setting
          -selection watchVideoUnlockLeves LevelUnlockImages level_image
        {LevelPanel}{Each(2, 10, i => $"    LevelButton{i} Button")}{Each(1, 10, i => $"    VideoHolder{i}\n      VideoButton{i}")}
          -selection1 level_image1
        {LevelPanel}
          -selection2 level_image2
        {LevelPanel}
          -loading Slider Loading1 LOadingScript
        """;

    const string Garage = """
        garage car_selection1 garage
          carselection1 car_rotate
          -carselection2 car_rotate
          -carselection3 car_rotate
          coins Text
          -img
          text
          buyimage
          buyCar2
          buyCar3
          text1
          buyimage1
          continuebtn1
          continuebtn2
        preview car_selection
          bluecar
          -redcar
          -whitecar
          pbtnblue
          nbtnblue
          -pbtnred
          -nbtnred
          -pbtnwhite
          -nbtnwhite
        """;

    const string PlayerCar = "Collider RCCCarControllerV2 GamePlay Speedo destroy_opponent destroy_opo_carplayer";

    static readonly string GamePlayScene = $"""
        cars car_active
          -cr1#Player {PlayerCar} Fourplayer
          -cr2#Player {PlayerCar} Fourplayer1
          -cr3#Player {PlayerCar} Fourplayer2
          cam1
          cam2
          cam3
        {Each(1, 3, i => $"Opponent_car{i}#opponent Collider RCCAICarController")}
        -Level_complete
        -level_fail levelfailAds
        -Pause_panel SoundOnOff
        -cam
        rcccam
        boost1
        boost2
        boost3
        pausebtn
        race
        break1
        boost_img
        boost_btn BoostBtn
          boostBtn Image
        BoostImage
        myspeed Text
        barsImg Image
        -Count_3
        -Count_2
        -Count_1
        -Go
        Sound_Three AudioSource
        elimination1 Race_Manager1 Collider
        elimination2 Race_manager2 Collider
        elimination3 Race_Manager3 Collider
        {string.Concat("complete fail NitroOn NitroOff cube1 cube2 checkpoint1".Split(' ').Select(t => $"{t}#{t} Collider\n"))}
        """;

    public static void Build(int index)
    {
        // Named returns the first object with a name, so duplicates such as the three Lockimage
        // sets resolve to the earliest.
        var made = Make(new[] { MainMenu, Garage, GamePlayScene }[index]);
        GameObject Named(string name) => made.First(o => o.name == name);
        if (index == 0)
        {
            // LevelButton2 to LevelButton10, nine buttons, start locked and become
            // LevelUnlockImages.Levels; all ten VideoButtons go to watchVideoUnlockLeves.
            var levels = Enumerable.Range(2, 9).Select(i => Named("LevelButton" + i)).ToArray();
            foreach (var level in levels) level.GetComponent<Button>().interactable = false;
            Named("selection").GetComponent<LevelUnlockImages>().Levels = levels;
            Named("selection").GetComponent<watchVideoUnlockLeves>().videoButtons = Enumerable.Range(1, 10).Select(i => Named("VideoButton" + i)).ToArray();
        }
        // Every destroy_opo_carplayer, one on each player car, gets the three rival controllers in
        // aaa, bbb and ccc.
        if (index == 2)
            foreach (var check in made.SelectMany(o => o.GetComponents<destroy_opo_carplayer>()))
                (check.aaa, check.bbb, check.ccc) = (Named("Opponent_car1").GetComponent<RCCAICarController>(),
                    Named("Opponent_car2").GetComponent<RCCAICarController>(), Named("Opponent_car3").GetComponent<RCCAICarController>());
        // Wire comes last because it skips fields that already hold a value, so the links made
        // above stay.
        Wire(made);
    }

    static List<GameObject> Make(string scene)
    {
        var made = new List<GameObject>();
        var path = new List<GameObject>();
        foreach (var line in scene.Split('\n').Where(l => l.Trim() != ""))
        {
            // Each two spaces of indent are one level, and path holds the latest object at each
            // depth, so path[depth - 1] is the parent; a line may be at most one level deeper than
            // the line before. For '  -carselection2 car_rotate' the depth is 1, the parent is
            // garage, and the object gets car_rotate and starts hidden.
            int depth = (line.Length - line.TrimStart().Length) / 2;
            var words = line.Trim().Split(' ');
            var nameAndTag = words[0].TrimStart('-').Split('#');
            var o = new GameObject(nameAndTag[0]);
            if (nameAndTag.Length > 1) o.tag = nameAndTag[1];
            if (depth > 0) o.transform.parent = path[depth - 1].transform;
            path.RemoveRange(depth, path.Count - depth);
            path.Add(o);
            foreach (var type in words.Skip(1)) o.AddComponent(ComponentTypes[type]);
            if (words[0].StartsWith('-')) o.SetActive(false);
            made.Add(o);
        }
        return made;
    }

    /// <summary>
    /// Sets each unset public GameObject or component field of a script to the object of that name
    /// (case aside) under the script's own object, else elsewhere in the scene, else a blank
    /// placeholder; a component field gets that component of it, added if missing.
    /// </summary>
    static void Wire(List<GameObject> made)
    {
        // Listed up front because placeholders added to made, and components added to targets,
        // would otherwise change what is being enumerated.
        foreach (var c in made.SelectMany(o => o.GetComponents<Component>()).ToList())
            foreach (var field in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                bool isObject = field.FieldType == typeof(GameObject);
                if (!isObject && !typeof(Component).IsAssignableFrom(field.FieldType) || field.GetValue(c) != null) continue;
                bool Fits(GameObject o) => string.Equals(o.name, field.Name, StringComparison.OrdinalIgnoreCase);
                // An object of that name under the script's own object, or that object itself,
                // comes first, else the first of that name anywhere. A field named coins of type
                // Text on a script of garage would get the Text of the coins object under garage.
                var target = made.FirstOrDefault(o => Fits(o) && o.Lineage().Contains(c.gameObject)) ?? made.FirstOrDefault(Fits);
                // A placeholder is a new root object with only a Transform. It is woken with the
                // scene, and adding it to made lets later fields of the same name reuse it.
                if (target == null) made.Add(target = new GameObject(field.Name));
                // A component field takes the target's first component of that type, and one is
                // added if the target has none.
                field.SetValue(c, isObject ? target : target.GetComponent(field.FieldType) ?? target.AddComponent(field.FieldType));
            }
    }
}
