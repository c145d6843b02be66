// A plain stand-in for the Unity engine, which cannot be had here: only the UnityEngine members that
// src/ calls, the frame loop that Unity runs, and the few host members (Engine, Input's key and click)
// that example/ needs. It renders nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The host's side: the scene, one frame at a time, and what GUI drew in the last one.</summary>
    public static class Engine
    {
        public static List<GameObject> scene = new List<GameObject>();
        public static List<(string kind, Rect rect, string text)> drawn = new List<(string, Rect, string)>();
        public static bool quit;
        static List<(MonoBehaviour owner, IEnumerator routine, float wait)> routines = new List<(MonoBehaviour, IEnumerator, float)>();

        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            var live = scene.ToList();
            var behaviours = live.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            var fresh = behaviours.Where(b => !b.started).ToList();
            fresh.ForEach(b => b.started = true);
            Call(fresh, "Start");
            Call(behaviours, "Update");
            var due = routines;
            routines = new List<(MonoBehaviour, IEnumerator, float)>();
            foreach (var (owner, routine, wait) in due)
            {
                if (owner.gameObject.destroyed) continue;
                if (wait > Time.deltaTime) routines.Add((owner, routine, wait - Time.deltaTime));
                else Run(owner, routine);
            }
            foreach (var o in live.Where(o => !o.destroyed))
            {
                if (o.GetComponent<Rigidbody2D>() is not Rigidbody2D body) continue;
                var position = o.transform.position;
                o.transform.position = new Vector3(position.x + body.velocity.x * Time.deltaTime, position.y + body.velocity.y * Time.deltaTime, position.z);
            }
            Call(behaviours, "LateUpdate");
            drawn.Clear();
            Call(behaviours, "OnGUI");
            scene.RemoveAll(o => o.destroyed);
            Input.touches = new Touch[0];
            Input.key = null;
            Input.click = null;
        }

        internal static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext()) routines.Add((owner, routine, (routine.Current as WaitForSeconds)?.seconds ?? 0));
        }

        static void Call(List<MonoBehaviour> behaviours, string method)
        {
            foreach (var b in behaviours.Where(b => !b.gameObject.destroyed))
                b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null);
        }
    }

    public class Object
    {
        internal bool destroyed;

        /// <summary>
        /// Only sets a flag: a GameObject leaves Engine.scene at the end of the frame, but a
        /// flagged component stays and keeps getting its calls, whereas Unity removes a destroyed
        /// component from its GameObject.
        /// </summary>
        public static void Destroy(Object obj) => obj.destroyed = true;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Casts to GameObject, so cloning any other Object throws here, whereas Unity also
            // clones a component together with its whole GameObject.
            var source = (GameObject)original;
            var copy = new GameObject(source.name + "(Clone)");
            copy.transform.position = position;
            foreach (var component in source.components)
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is Renderer renderer) renderer.material = new Material { color = renderer.material.color };
                copy.components.Add(clone);
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string name;
        public Transform transform = new Transform();
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.scene.Add(this);
        }

        public Renderer renderer => GetComponent<Renderer>();
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
        public static GameObject Find(string name) => Engine.scene.FirstOrDefault(o => o.name == name && !o.destroyed);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Renderer renderer => gameObject.renderer;
        public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
    }

    public class Transform { public Vector3 position; }
    public class Renderer : Component { public Material material = new Material(); }
    public class Material { public Color color = Color.white; }
    /// <summary>
    /// Moves only by its velocity in Frame, with no gravity or collisions, whereas Unity's
    /// Rigidbody2D falls under gravity by default.
    /// </summary>
    public class Rigidbody2D : Component { public Vector2 velocity; }

    public class Camera : Component
    {
        public Rect rect = new Rect(0, 0, 1, 1);
        public float orthographicSize = 5;
        /// <summary>
        /// Finds the camera by the object name "Main Camera", whereas Unity picks the first enabled
        /// camera tagged MainCamera.
        /// </summary>
        public static Camera main => GameObject.Find("Main Camera")?.GetComponent<Camera>();

        // Orthographic: orthographicSize world units from the centre to the top, square pixels, y from the bottom.
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            float pixelsPerUnit = Screen.height / 2f / orthographicSize;
            return new Vector3(Screen.width / 2f + (p.x - transform.position.x) * pixelsPerUnit,
                Screen.height / 2f + (p.y - transform.position.y) * pixelsPerUnit, p.z - transform.position.z);
        }
    }

    public record struct Vector2(float x, float y)
    {
        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);
    }

    public record struct Vector3(float x, float y, float z);

    public struct Quaternion { public static Quaternion identity => new Quaternion(); }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color white => new Color(1, 1, 1, 1);
        public static Color black => new Color(0, 0, 0, 1);
        public static Color grey => new Color(0.5f, 0.5f, 0.5f, 1);
        public static Color cyan => new Color(0, 1, 1, 1);
        public static Color red => new Color(1, 0, 0, 1);
        public static Color operator +(Color a, Color b) => new Color(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a);
        public static Color operator -(Color a, Color b) => new Color(a.r - b.r, a.g - b.g, a.b - b.b, a.a - b.a);
    }

    public record struct Rect(float x, float y, float width, float height)
    {
        public Vector2 center => new Vector2(x + width / 2, y + height / 2);
        public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
    }

    public static class Screen { public static int width, height; }

    public record struct Touch(TouchPhase phase, Vector2 position);
    public enum TouchPhase { Began }
    public enum KeyCode { Escape }

    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        /// <summary>This frame's key and click (GUI pixels, from the top-left), handed in by the host.</summary>
        public static KeyCode? key;
        public static Vector2? click;
        public static bool GetKeyDown(KeyCode code) => key == code;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static float Range(float min, float max) => min + (max - min) * (random.Next(0x1000000) / (float)0xFFFFFF);
        public static int Range(int min, int max) => random.Next(min, max);
    }

    /// <summary>Kept between runs in a small text file in the working folder, a key=value line each.</summary>
    public static class PlayerPrefs
    {
        public const string file = "PlayerPrefs.txt";

        static Dictionary<string, int> Read() => File.Exists(file)
            ? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
            : new Dictionary<string, int>();
        public static int GetInt(string key) => Read().TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value)
        {
            var prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(file, prefs.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    public enum SystemLanguage { English, Polish }

    public static class Application
    {
        /// <summary>
        /// Read from the LANG environment variable, whereas Unity reports the operating system's
        /// language.
        /// </summary>
        public static SystemLanguage systemLanguage =>
            (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("pl") ? SystemLanguage.Polish : SystemLanguage.English;
        /// <summary>
        /// Only sets Engine.quit, which Program's loops check; in Unity, Quit closes the player.
        /// </summary>
        public static void Quit() => Engine.quit = true;
    }

    public static class GUI
    {
        public static GUISkin skin;
        public static void Label(Rect position, string text) => Engine.drawn.Add(("label", position, text));
        public static void Box(Rect position, string text) => Engine.drawn.Add(("box", position, text));
        public static bool Button(Rect position, string text)
        {
            Engine.drawn.Add(("button", position, text));
            return Input.click is Vector2 click && position.Contains(click);
        }
    }

    public class GUISkin { public GUIStyle label = new GUIStyle(), button = new GUIStyle(), box = new GUIStyle(); }
    public class GUIStyle { public int fontSize; public Color textColor, backgroundColor; }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class ExecuteInEditMode : Attribute { }
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
}
