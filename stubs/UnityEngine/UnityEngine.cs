// A stand-in for the Unity engine, which can't run here: only the members that the game's scripts call,
// doing their real work, and Engine, with the few members that the start (example/) needs to run the frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public struct Quaternion
    {
    }

    public record struct Rect(float x, float y, float width, float height);

    public record struct Color(float r, float g, float b, float a)
    {
        /// <summary>
        /// Unity's Color.yellow is (1, 0.92, 0.016, 1); this stub returns pure (1, 1, 0, 1).
        /// </summary>
        public static Color yellow => new Color(1, 1, 0, 1);
    }

    public class Object
    {
        public string name;

        /// <summary>
        /// Unity also takes a GameObject and names each clone with a "(Clone)" suffix; this stub
        /// takes only a Component, throws on the cast for anything else, and keeps the prefab's
        /// name.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = ((Component)original).gameObject;
            var copy = (GameObject)source.MemberwiseClone();
            copy.components = new List<Component>();
            foreach (var component in source.components)
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.objects.Add(copy);
            return copy.components[source.components.IndexOf((Component)original)];
        }

        /// <summary>
        /// Unity can also destroy a lone component or asset; this stub casts to GameObject, so
        /// anything else throws, and the object leaves the scene only at the end of Engine.Frame.
        /// </summary>
        public static void Destroy(Object obj) => Engine.destroyed.Add((GameObject)obj);
    }

    public class GameObject : Object
    {
        public string tag;
        internal List<Component> components = new List<Component>();
        internal bool visible;

        // A prefab is made with inScene false: it stays out of the scene until it is instantiated.
        public GameObject(string name, bool inScene = true)
        {
            this.name = name;
            AddComponent<Transform>();
            if (inScene)
                Engine.objects.Add(this);
        }

        public Transform transform => GetComponent<Transform>();

        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

        public Component AddComponent(Type componentType)
        {
            var component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
        public Renderer renderer => gameObject.GetComponent<Renderer>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.invokes.Add((this, methodName, Time.time + time, repeatRate));
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;

        /// <summary>
        /// Unity's Translate defaults to the object's own space and turns the step by its rotation;
        /// this stub ignores rotation and adds the step in world space.
        /// </summary>
        public void Translate(Vector3 translation) => position += translation;

        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        // Mass 1, so the force changes the velocity by force × deltaTime; nothing is rotated, so relative is world.
        public void AddRelativeForce(Vector3 force) => velocity += force * Time.deltaTime;
    }

    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class Material : Object
    {
    }

    // Orthographic, y up: orthographicSize is half the view's height in world units.
    public class Camera : Component
    {
        public float orthographicSize;

        /// <summary>
        /// Unity's Camera.main is the first enabled camera tagged MainCamera; this stub takes the
        /// first camera in the scene, whatever its tag.
        /// </summary>
        public static Camera main => Engine.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        float PixelsPerUnit => Screen.height / (2 * orthographicSize);

        public Vector3 WorldToScreenPoint(Vector3 position) => new Vector3((position.x - transform.position.x) * PixelsPerUnit + Screen.width / 2f, (position.y - transform.position.y) * PixelsPerUnit + Screen.height / 2f, 0);

        public Vector3 ScreenToWorldPoint(Vector3 position) => new Vector3((position.x - Screen.width / 2f) / PixelsPerUnit + transform.position.x, (position.y - Screen.height / 2f) / PixelsPerUnit + transform.position.y, 0);
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 800 by 600, where Unity reports the real window size.
        /// </summary>
        public static int width => 800;
        public static int height => 600;
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 s, where Unity's deltaTime is the time the last frame took; here every
        /// frame moves Time.time on by exactly this.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static float time { get; internal set; }
    }

    // The start sets the axis and the key for the frame.
    public static class Input
    {
        public static float horizontal;
        public static string key;

        public static float GetAxis(string axisName) => axisName == "Horizontal" ? horizontal : 0;

        public static bool GetKeyDown(string name) => name == key;
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int seed
        {
            set { random = new System.Random(value); }
        }

        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Application
    {
        internal static int? next;

        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(int index) => next = index;

        public static void Quit() => Engine.quit = true;
    }

    // Kept in a plain text file in the working folder, a line a key: the value, a space, the key.
    public static class PlayerPrefs
    {
        public const string path = "PlayerPrefs.txt";

        static Dictionary<string, int> Read() => File.Exists(path) ? File.ReadLines(path).Select(l => l.Split(' ', 2)).ToDictionary(p => p[1], p => int.Parse(p[0])) : new Dictionary<string, int>();

        public static int GetInt(string key) => Read().GetValueOrDefault(key);

        public static void SetInt(string key, int value)
        {
            var prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(path, prefs.Select(p => p.Value + " " + p.Key));
        }
    }

    // The start sets what is clicked and typed for the frame; what is drawn is recorded in order.
    public static class GUI
    {
        static readonly GUISkin defaultSkin = new GUISkin();
        static GUISkin current = defaultSkin;
        public static string clicked, typed;

        public static GUISkin skin
        {
            get => current;
            set => current = value ?? defaultSkin;
        }

        public static void Label(Rect position, string text) => Engine.drawn.Add(text);

        /// <summary>
        /// The style is ignored, so its font size and color never reach what is recorded.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) => Label(position, text);

        public static bool Button(Rect position, string text)
        {
            Engine.drawn.Add("[" + text + "]");
            return text == clicked;
        }

        public static string TextArea(Rect position, string text, int maxLength)
        {
            text = typed == null ? text ?? "" : typed.Substring(0, Math.Min(maxLength, typed.Length));
            Engine.drawn.Add("<" + text + ">");
            return text;
        }
    }

    public class GUISkin
    {
        public GUIStyle label = new GUIStyle(), box = new GUIStyle(), button = new GUIStyle();
    }

    public class GUIStyle
    {
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    // Unity's part that the scripts don't see: the scene and its frames.
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static Action<int> build;
        public static string drawing;
        public static bool quit;
        internal static readonly List<string> drawn = new List<string>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static readonly List<(MonoBehaviour behaviour, string method, float due, float rate)> invokes = new List<(MonoBehaviour, string, float, float)>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static void Load(int index)
        {
            objects.Clear();
            invokes.Clear();
            Application.loadedLevel = index;
            build(index);
        }

        // One frame in Unity's order; true when it loaded a level.
        public static bool Frame()
        {
            Time.time += Time.deltaTime;
            var behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (var behaviour in behaviours)
                Send(behaviour, "Update");
            for (int i = 0; i < invokes.Count; i++)
            {
                var (behaviour, method, due, rate) = invokes[i];
                if (due < Time.time + Time.deltaTime / 2)
                {
                    invokes[i] = (behaviour, method, due + rate, rate);
                    Send(behaviour, method);
                }
            }
            foreach (var body in objects.Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null))
                body.transform.position += body.velocity * Time.deltaTime;

            var colliders = objects.Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    float dx = a.transform.position.x - b.transform.position.x, dy = a.transform.position.y - b.transform.position.y, dz = a.transform.position.z - b.transform.position.z, r = a.radius + b.radius;
                    if (dx * dx + dy * dy + dz * dz < r * r && now.Add((a, b)) && !touching.Contains((a, b)))
                    {
                        SendAll(a.gameObject, "OnTriggerEnter", b);
                        SendAll(b.gameObject, "OnTriggerEnter", a);
                    }
                }
            touching = now;

            foreach (var o in objects.ToList())
            {
                var p = Camera.main.WorldToScreenPoint(o.transform.position);
                bool visible = p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height;
                if (o.visible && !visible)
                    SendAll(o, "OnBecameInvisible");
                o.visible = visible;
            }

            drawn.Clear();
            foreach (var o in objects.ToList())
                SendAll(o, "OnGUI");
            drawing = Application.loadedLevel + ": " + string.Join(" | ", drawn);

            objects.RemoveAll(destroyed.Contains);
            destroyed.Clear();
            if (Application.next is not int level)
                return false;
            Application.next = null;
            Load(level);
            return true;
        }

        static void SendAll(GameObject o, string message, params object[] args)
        {
            foreach (var behaviour in o.components.OfType<MonoBehaviour>())
                Send(behaviour, message, args);
        }

        // Messages are found by name, public or not, as Unity does.
        static void Send(MonoBehaviour behaviour, string message, params object[] args) => behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, args);
    }
}
