// Stand-in for the Unity engine (namespace UnityEngine): only what this project calls, plus Engine,
// the host's side of it (a new scene, frames of 1/30 s game time, clicks). Nothing is rendered.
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
        internal virtual bool alive => true;
        // False for null and for whatever a new scene has left behind.
        public static implicit operator bool(Object o) => o is not null && o.alive;
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new();
        internal readonly List<Component> components = new();
        public string name;
        public Transform transform { get; } = new Transform();
        public GameObject(string name) { this.name = name; scene.Add(this); }
        internal override bool alive => scene.Contains(this);
        public GameObject gameObject => this;
        public GUITexture guiTexture => GetComponent<GUITexture>();
        public static GameObject Find(string name) => scene.Find(g => g.name == name);
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Engine.Send(component, "Awake");
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public GUITexture guiTexture => gameObject.guiTexture;
        internal override bool alive => gameObject;
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time) => Engine.invokes.Add((Engine.time + time, this, methodName));
        public void StartCoroutine(IEnumerator routine) => Engine.Step(routine);
        public static void print(object message) => Console.WriteLine(message);
    }

    public class Transform
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class GUITexture : Component
    {
        public Rect pixelInset;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

        // In pixels, y counted up from the bottom of the screen as Input.mousePosition is.
        public Rect GetScreenRect() => new Rect(transform.position.x * Screen.width + pixelInset.x,
            transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        public override string ToString() => $"(x:{x:0.##}, y:{y:0.##}, width:{width:0.##}, height:{height:0.##})";
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1, 1);
        public override string ToString() => $"RGBA({r:0.###}, {g:0.###}, {b:0.###}, {a:0.###})";
    }

    public class GUIStyle { public int fontSize; }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }
        /// <summary>
        /// Takes effect at once in this stub, while Unity applies a resolution change only once the
        /// current frame has finished.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
    }

    // Kept in playerprefs.txt in the working folder, one key=value a line, so the next start sees it.
    public static class PlayerPrefs
    {
        const string path = "playerprefs.txt";
        static Dictionary<string, int> prefs;
        static Dictionary<string, int> Prefs => prefs ??= File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new();
        public static int GetInt(string key) => Prefs.TryGetValue(key, out var value) ? value : 0;
        /// <summary>
        /// Writes the whole file on every SetInt, while Unity keeps changes in memory until
        /// PlayerPrefs.Save is called or the application quits.
        /// </summary>
        public static void SetInt(string key, int value) { Prefs[key] = value; Save(); }
        public static void DeleteAll() { Prefs.Clear(); Save(); }
        static void Save() => File.WriteAllLines(path, Prefs.Select(p => p.Key + "=" + p.Value));
    }

    public static class Input
    {
        internal static bool clicked;
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButtonDown(int button) => button == 0 && clicked;
    }

    public static class GUI
    {
        public static Color contentColor;
        public static readonly List<string> drawn = new(); // the texts of the last frame's labels
        /// <summary>
        /// Draws nothing. It only records the text, and it ignores position, style and
        /// contentColor, unlike Unity, which renders the label.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) => drawn.Add(text);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        /// <summary>
        /// Only prints the name and leaves the scene as it is, while Unity replaces the loaded
        /// scene at the end of the frame.
        /// </summary>
        public static void LoadLevel(string name) => Console.WriteLine("LoadLevel: " + name);
    }

    // The host's side: what Unity's player loop does for the scene.
    public static class Engine
    {
        static int frame;
        public static double time => frame / 30.0;
        internal static readonly List<Func<bool>> tweens = new(); // each returns false once it is over
        internal static readonly List<(double at, MonoBehaviour target, string method)> invokes = new();
        static readonly List<(double at, IEnumerator routine)> routines = new();
        static readonly HashSet<MonoBehaviour> started = new();

        public static void Reset()
        {
            frame = 0;
            GameObject.scene.Clear(); tweens.Clear(); invokes.Clear(); routines.Clear(); started.Clear(); GUI.drawn.Clear();
        }

        // Clicks at x, y (pixels from the bottom left) in the next frame.
        public static void Click(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Input.clicked = true;
        }

        public static void Run(double seconds)
        {
            for (var frames = (int)Math.Round(seconds * 30); frames > 0; frames--) Frame();
        }

        public static void Frame()
        {
            var behaviours = GameObject.scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (var behaviour in behaviours)
                if (started.Add(behaviour)) Send(behaviour, "Start");
            foreach (var behaviour in behaviours) Send(behaviour, "Update");
            tweens.RemoveAll(tween => !tween());
            foreach (var due in invokes.Where(i => i.at <= time).ToList()) { invokes.Remove(due); Send(due.target, due.method); }
            foreach (var due in routines.Where(r => r.at <= time).ToList()) { routines.Remove(due); Step(due.routine); }
            GUI.drawn.Clear();
            foreach (var behaviour in behaviours) Send(behaviour, "OnGUI");
            Input.clicked = false;
            frame++;
        }

        // Runs a coroutine on to its next yield; a WaitForSeconds holds it back that long.
        internal static void Step(IEnumerator routine)
        {
            if (routine.MoveNext()) routines.Add((time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), routine));
        }

        // Calls a message such as Start or OnGUI by name, private or public, where the class has it.
        internal static void Send(Object target, string message) =>
            target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
    }
}
