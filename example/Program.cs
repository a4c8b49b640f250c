// The start: plays Unity's part for the main menu. It builds the objects that the menu scene holds,
// runs the frames and presses one button for each typed line, as Unity's OnClick does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class menu_scene
{
    public static main_menu_1 menu;
    public static Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
    static IEnumerable<FieldInfo> panel_fields = typeof(main_menu_1).GetFields().Where(f => f.FieldType == typeof(GameObject));

    static GameObject make(string name, string tag = "Untagged")
    {
        return objects[name] = new GameObject(name) { tag = tag };
    }

    /// <summary>
    /// Empties the scene and builds the objects that the menu scene holds.
    /// </summary>
    public static void build()
    {
        player_loop.clear_scene();
        objects.Clear();
        menu = make("main_menu").AddComponent<main_menu_1>();
        foreach (FieldInfo field in panel_fields)
        {
            GameObject panel = make(field.Name, field.Name.StartsWith("store_panel") ? "store" : "Untagged");
            panel.SetActive(field.Name == "native_panel");
            field.SetValue(menu, panel);
        }
        make("camera", "MainCamera").AddComponent<Camera>();
        make("ads_obj", "ads_obj").AddComponent<Fb_custom_banner>();
        make("share").AddComponent<Share>();
        make("music_btn");
        make("sound_btn");
    }

    /// <summary>
    /// Runs about a second of frames and returns the panels that are active.
    /// </summary>
    public static string run()
    {
        player_loop.run(1000 / player_loop.frame_ms);
        return "panels: " + string.Join(" ", panel_fields.Where(f => ((GameObject)f.GetValue(menu)).activeInHierarchy).Select(f => f.Name));
    }

    /// <summary>
    /// "method [argument]" calls that method of main_menu_1; "object method" calls it on that object.
    /// </summary>
    public static void press(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (objects.TryGetValue(words[0], out GameObject target))
        {
            target.SendMessage(words[1]);
            return;
        }
        MethodInfo method = typeof(main_menu_1).GetMethod(words[0]);
        object argument = words.Length < 2 ? null : int.TryParse(words[1], out int number) ? number : objects[words[1]];
        method.Invoke(menu, argument == null ? null : new[] { argument });
    }

    public static void Main()
    {
        Application.quitting += () => Environment.Exit(0);
        build();
        Console.WriteLine(run());
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Console.WriteLine("> " + line);
            try
            {
                press(line);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.GetBaseException().Message);
            }
            Console.WriteLine(run() + "; level_no " + GameManager.level_no);
        }
    }
}
