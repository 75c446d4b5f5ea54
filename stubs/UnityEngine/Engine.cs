// A plain stand-in for the Unity engine: objects, components, input, time and the frame loop that the host drives.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        internal static readonly List<GameObject> all = new();
        internal readonly List<Component> components = new();
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        // Awake runs at once, as on an active object.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Engine.Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject FindGameObjectWithTag(string tag) => all.Find(g => g.tag == tag);

        /// <summary>
        /// Calls the method on every component, and a missing receiver is passed over silently
        /// here, whereas Unity logs an error by default.
        /// </summary>
        public void SendMessage(string methodName, object value) => components.ForEach(c => Engine.Call(c, methodName, value));
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        // No hierarchy here: only the object itself is searched, as Unity searches it first.
        public T GetComponentInChildren<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: changing it calls no OnEnable or OnDisable, unlike Unity.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 forward => rotation * Vector3.forward;

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Moves at once, whereas Unity applies the move in the next physics step.
        /// </summary>
        public void MovePosition(Vector3 position) => transform.position = position;
    }

    public class Collider : Component
    {
    }

    public class Canvas : Behaviour
    {
    }

    public class AudioClip
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        /// <summary>
        /// Plays nothing here.
        /// </summary>
        public void Play()
        {
        }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> bools = new();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        // Pixels from the bottom left, perspective with the Screen's aspect.
        public Ray ScreenPointToRay(Vector3 pos)
        {
            float tan = MathF.Tan(fieldOfView * MathF.PI / 360);
            Vector3 view = new((2 * pos.x / Screen.width - 1) * tan * Screen.width / Screen.height, (2 * pos.y / Screen.height - 1) * tan, 1);
            return new(transform.position, transform.rotation * view);
        }
    }

    public enum KeyCode { LeftShift }

    // State that the host sets.
    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new();
        public static readonly HashSet<KeyCode> keys = new();
        public static readonly HashSet<string> keysDown = new();
        public static Vector3 mousePosition;
        /// <summary>
        /// Gives the raw value the host set and 0 for an unknown axis, whereas Unity smooths key
        /// input and throws for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static bool GetKeyDown(string name) => keysDown.Contains(name);
    }

    public static class Time
    {
        public static float time, deltaTime, timeScale = 1;
    }

    public static class Screen
    {
        public static int width = 800, height = 600;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static event Action quitting;
        /// <summary>
        /// Only raises quitting; nothing else ends the application, unlike Unity.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }

    public static class GUI
    {
        // The click, in GUI points from the top left, that the host set for this OnGUI pass.
        public static Vector3? click;

        /// <summary>
        /// Draws nothing; true only when the preset click lies inside the rectangle.
        /// </summary>
        public static bool Button(Rect r, string text) => click is Vector3 c && c.x >= r.x && c.x < r.x + r.width && c.y >= r.y && c.y < r.y + r.height;
    }

    // The host's part of the engine loop.
    public static class Engine
    {
        internal static void Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);

        // One frame of the given game time: Start where due, FixedUpdate (none while paused), Update, OnGUI.
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> scripts = GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (string method in new[] { "Start", "FixedUpdate", "Update", "OnGUI" })
            {
                // FixedUpdate runs once per frame here, not on Unity's fixed timestep.
                foreach (MonoBehaviour script in scripts.Where(s => s.enabled && (method == "Start" ? !s.started : s.started && (method != "FixedUpdate" || Time.deltaTime > 0))))
                {
                    script.started = true;
                    Call(script, method);
                }
            }
            Input.keysDown.Clear();
            GUI.click = null;
        }

        // As loading a fresh, empty scene.
        public static void Reset()
        {
            GameObject.all.Clear();
            Time.time = Time.deltaTime = 0;
            Time.timeScale = 1;
            Input.axes.Clear();
            Input.keys.Clear();
            Input.mousePosition = Vector3.zero;
        }
    }
}
