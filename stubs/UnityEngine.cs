// Stand-in for the Unity engine (UnityEngine), the host that loads these scripts and does not run
// here. It holds only the members that the scripts, the tests and the example call. Scenes are not
// loaded: the host (a test or the example) creates objects, sets their fields and runs frames with
// Host.Frame, as the engine's player loop would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

        /// <summary>Destroys the object after t seconds of game time, at the end of a frame.</summary>
        public static void Destroy(Object obj, float t = 0f) { Host.Later(null, t, 0f, () => Host.Kill(obj)); }

        public static T FindObjectOfType<T>() where T : Component
        {
            return Host.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public void SetActive(bool value) { active = value; }
        public bool CompareTag(string tag) { return this.tag == tag; }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

        /// <summary>Calls the named method, public or not, on every script of this object; the value
        /// goes to a method that takes one argument. As the engine does, logs an error when nothing
        /// receives it.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
                received |= Host.Call(script, methodName, value);
            if (!received)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0f); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.Later(this, time, repeatRate, () => Host.Call(this, methodName, null));
        }
    }

    /// <summary>Position only, no rotation or scale: a child's position follows its parent's.</summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Transform parent { get; private set; }
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            var world = position;
            if (parent != null) parent.children.Remove(this);
            parent = newParent;
            if (parent != null) parent.children.Add(this);
            if (worldPositionStays) position = world;
        }

        public Transform GetChild(int index) { return children[index]; }
        public int GetChildCount() { return children.Count; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static float Distance(Vector3 a, Vector3 b) { var d = a - b; return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1f; }
    }

    public class Material : Object { public Color color; }
    public class Renderer : Component { public bool enabled = true; public Material material; }
    public class Collider : Component { public bool enabled = true; }
    public class Collision { public GameObject gameObject; }
    public class AudioClip : Object { }

    /// <summary>Keeps the clip it was last asked to play; no sound is made.</summary>
    public class AudioSource : Component
    {
        public AudioClip lastPlayed;
        public void PlayOneShot(AudioClip clip) { lastPlayed = clip; }
    }

    public static class Time
    {
        /// <summary>Scaled by timeScale, as the engine's is.</summary>
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1f;
    }

    /// <summary>Kept in memory for the run, not on disk.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) { int v; return ints.TryGetValue(key, out v) ? v : 0; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    /// <summary>Scenes are not written: LoadLevel records the level asked for.</summary>
    public static class Application
    {
        public static int loadedLevel;
        public static string levelRequested;
        public static void LoadLevel(string name) { levelRequested = name; }
        public static void LoadLevel(int index) { levelRequested = index.ToString(); }
    }

    public static class Debug
    {
        public static readonly List<string> errors = new List<string>();
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { errors.Add(message.ToString()); Console.WriteLine("ERROR: " + message); }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();
        /// <summary>The integer form: max is excluded.</summary>
        public static int Range(int min, int max) { return generator.Next(min, max); }
    }

    /// <summary>
    /// The engine's player loop, driven by the host. Each frame: Awake, then Start once, on scripts of
    /// active objects; Update on started ones; then the Invokes and Destroys that are due on game time.
    /// </summary>
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Timed> timers = new List<Timed>();

        class Timed { public MonoBehaviour owner; public float due, repeat; public Action act; }

        /// <summary>Unloads the scene: every object and pending Invoke is dropped.</summary>
        public static void Clear() { objects.Clear(); timers.Clear(); }

        public static void Frame(float seconds = 0.02f)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var s in Scripts().Where(s => !s.awoken)) { s.awoken = true; Call(s, "Awake", null); }
            foreach (var s in Scripts().Where(s => !s.started)) { s.started = true; Call(s, "Start", null); }
            foreach (var s in Scripts().Where(s => s.started)) if (s.gameObject.activeInHierarchy) Call(s, "Update", null);
            foreach (var t in timers.ToList())
            {
                if (t.due > Time.time) continue;
                if (t.repeat > 0f && t.owner) t.due += t.repeat; else timers.Remove(t);
                if (t.owner == null || t.owner) t.act();
            }
        }

        /// <summary>The physics engine's trigger call: other enters trigger while both are enabled.</summary>
        public static void Enter(Collider trigger, Collider other)
        {
            if (trigger.enabled && other.enabled) trigger.gameObject.SendMessage("OnTriggerEnter", other);
        }

        /// <summary>Runs frames for the given span of unscaled seconds.</summary>
        public static void Run(float seconds, float frame = 0.02f)
        {
            for (float done = 0f; done < seconds - frame / 2; done += frame) Frame(frame);
        }

        static List<MonoBehaviour> Scripts()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        internal static void Later(MonoBehaviour owner, float delay, float repeat, Action act)
        {
            timers.Add(new Timed { owner = owner, due = Time.time + delay, repeat = repeat, act = act });
        }

        internal static bool Call(MonoBehaviour script, string methodName, object value)
        {
            var method = script.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (method == null) return false;
            var args = method.GetParameters().Length == 0 ? null : new[] { value };
            method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
            return true;
        }

        internal static void Kill(Object obj)
        {
            obj.destroyed = true;
            var go = obj as GameObject;
            if (go == null) return;
            objects.Remove(go);
            go.transform.SetParent(null);
            foreach (var child in go.transform.children.ToList()) Kill(child.gameObject);
            foreach (var c in go.components) c.destroyed = true;
        }
    }
}
