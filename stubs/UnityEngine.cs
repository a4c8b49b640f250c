// A plain stand-in for the Unity engine, not Unity itself: only the members that the game's code,
// the example and the tests call, so that the menu builds and runs outside Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static Object FindObjectOfType(Type type)
        {
            return GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class GameObject : Object
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeInHierarchy { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
        }

        public void SetActive(bool value) => activeInHierarchy = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this, name = name };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject FindGameObjectWithTag(string tag) => scene.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);

        public void SendMessage(string method_name, SendMessageOptions options) => send(method_name, null, options);

        public void SendMessage(string method_name, object value = null) => send(method_name, value, SendMessageOptions.RequireReceiver);

        /// <summary>
        /// Calls the named method on each component of an active object, as Unity does.
        /// </summary>
        void send(string method_name, object value, SendMessageOptions options)
        {
            if (!activeInHierarchy)
            {
                return;
            }
            bool received = false;
            foreach (Component component in components.ToList())
            {
                received |= player_loop.call(component, method_name, value, out _);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.Log("SendMessage " + method_name + " has no receiver!");
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public void SendMessage(string method_name) => gameObject.SendMessage(method_name);
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string method_name, float seconds)
        {
            player_loop.invokes.Add((player_loop.time_ms + (int)(seconds * 1000), this, method_name));
        }

        public void StartCoroutine(string method_name)
        {
            player_loop.call(this, method_name, null, out object routine);
            IEnumerator coroutine = (IEnumerator)routine;
            if (coroutine.MoveNext())
            {
                player_loop.coroutines.Add(coroutine);
            }
        }
    }

    /// <summary>
    /// The stand-in's frames: Start, coroutines one yield each, then the Invoke calls that are due.
    /// </summary>
    public static class player_loop
    {
        public const int frame_ms = 100;
        internal static int time_ms;
        internal static List<IEnumerator> coroutines = new List<IEnumerator>();
        internal static List<(int at_ms, MonoBehaviour target, string method_name)> invokes = new List<(int, MonoBehaviour, string)>();

        public static void run(int frames)
        {
            for (int frame = 0; frame < frames; frame++)
            {
                List<IEnumerator> running = coroutines.ToList();
                foreach (MonoBehaviour behaviour in GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => !b.started).ToList())
                {
                    behaviour.started = true;
                    call(behaviour, "Start", null, out _);
                }
                foreach (IEnumerator coroutine in running.Where(c => !c.MoveNext()))
                {
                    coroutines.Remove(coroutine);
                }
                time_ms += frame_ms;
                foreach (var due in invokes.Where(i => i.at_ms <= time_ms).ToList())
                {
                    invokes.Remove(due);
                    call(due.target, due.method_name, null, out _);
                }
            }
        }

        /// <summary>
        /// Empties the scene, so that a new one can be built.
        /// </summary>
        public static void clear_scene()
        {
            GameObject.scene.Clear();
            coroutines.Clear();
            invokes.Clear();
            Screen.sleepTimeout = 0;
            Screen.orientation = default;
        }

        internal static bool call(object target, string method_name, object value, out object result)
        {
            MethodInfo method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == method_name && m.GetParameters().Length <= 1);
            result = method?.Invoke(target, method?.GetParameters().Length == 0 ? null : new[] { value });
            return method != null;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Only logs a line, where Unity's AudioSource plays its clip; the tests look for this
        /// line.
        /// </summary>
        public void Play() => Debug.Log(name + " plays its sound");
    }

    public class Sprite : Object { }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum ScreenOrientation { LandscapeLeft = 3 }

    public static class Screen
    {
        public static int sleepTimeout;
        public static ScreenOrientation orientation;
    }

    public static class Application
    {
        public static event Action quitting;

        /// <summary>
        /// Only logs the address, unlike Unity, which opens it in the browser.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("Opening " + url);

        public static void Quit()
        {
            Debug.Log("The game quits");
            // Raises quitting but does not end the process, unlike Unity's Quit in a built player;
            // the example exits only through its own quitting handler.
            quitting?.Invoke();
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>
    /// Keeps the values for the next launch, one "key, tab, value" line each, in the working folder.
    /// </summary>
    public static class PlayerPrefs
    {
        const string file = "playerprefs.txt";
        static Dictionary<string, string> values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();

        static void set(string key, string value)
        {
            values[key] = value;
            // The preferences are kept in a tab-separated file in the working folder, and the file
            // is rewritten on each set, unlike Unity, which keeps them in platform storage and
            // writes them on quit or on Save.
            File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value));
        }

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key) => int.TryParse(GetString(key), out int value) ? value : 0;
        public static void SetInt(string key, int value) => set(key, value.ToString());
        public static string GetString(string key) => values.TryGetValue(key, out string value) ? value : "";
        public static void SetString(string key, string value) => set(key, value);

        public static void DeleteAll()
        {
            values.Clear();
            File.Delete(file);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Empty here; Unity's SceneManager loads and manages scenes.
    /// </summary>
    public class SceneManager { }
}

namespace UnityEngine.Advertisements
{
    public class Advertisement { }
}
