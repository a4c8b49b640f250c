// The start: plays Unity's part for the main menu. It builds the objects that the menu scene holds,
// runs the frames and presses one button for each typed line, as Unity's OnClick does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class menu_scene
{
    public static main_menu_1 menu;
    public static Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
    static List<GameObject> shown = new List<GameObject>();

    static GameObject make(string name, string tag = "Untagged", bool show = false)
    {
        GameObject made = objects[name] = new GameObject(name) { tag = tag };
        if (show)
        {
            shown.Add(made);
        }
        return made;
    }

    static void make_button(string name)
    {
        mute_button button = make(name).AddComponent<mute_button>();
        button.on_sprite = new Sprite { name = name + " on" };
        button.off_sprite = new Sprite { name = name + " off" };
        button.sound_button = name == "sound_btn";
        button.gameObject.AddComponent<Image>();
    }

    /// <summary>
    /// The sprites that the music and sound buttons show.
    /// </summary>
    public static string buttons() => string.Join(", ", new[] { "music_btn", "sound_btn" }.Select(b => objects[b].GetComponent<Image>().sprite.name));

    /// <summary>
    /// Empties the scene and builds the objects that the menu scene holds.
    /// </summary>
    public static void build()
    {
        player_loop.clear_scene();
        objects.Clear();
        shown.Clear();
        menu = make("main_menu").AddComponent<main_menu_1>();
        foreach (FieldInfo field in typeof(main_menu_1).GetFields().Where(f => f.FieldType == typeof(GameObject)))
        {
            GameObject panel = make(field.Name, field.Name.StartsWith("store_panel") ? "store" : "Untagged", true);
            panel.SetActive(field.Name == "native_panel");
            field.SetValue(menu, panel);
        }
        menu.store_panel.AddComponent<store_menu>();
        menu.store_panel_play.AddComponent<store_menu>();
        make("camera", "MainCamera").AddComponent<Camera>();
        objects["camera"].AddComponent<AudioSource>();
        objects["camera"].AddComponent<click_sound>();
        make("ads_obj", "ads_obj").AddComponent<Fb_custom_banner>();
        make("share").AddComponent<Share>();
        make_button("music_btn");
        make_button("sound_btn");
        make("custom_banner", "custom_banner", true).AddComponent<custom_banner>();
        make("custom_banner_timer", "custom_banner_timer", true).AddComponent<custom_banner>();
    }

    /// <summary>
    /// Runs about a second of frames and returns the panels and banners that are active.
    /// </summary>
    public static string run()
    {
        player_loop.run(1000 / player_loop.frame_ms);
        return "panels: " + string.Join(" ", shown.Where(g => g.activeInHierarchy).Select(g => g.name));
    }

    static void print()
    {
        Console.WriteLine(run() + "; buttons: " + buttons() + "; level_no " + GameManager.level_no);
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
        print();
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
            print();
        }
    }
}
