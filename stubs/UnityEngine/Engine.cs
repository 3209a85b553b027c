// Stand-in for the Unity engine, which can't be had here: only the members the game scripts and
// the start call, plus the engine's frame loop (PlayerLoop). Not Unity's code; written from the
// scripts' calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Only a GameObject can be copied in this stub: a component passed as the original throws
        /// an InvalidCastException. Unity accepts a component, copies its whole object and returns
        /// the copy's matching component.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var map = new Dictionary<object, object>();
            var copy = ((GameObject)(object)original).Copy(map);
            foreach (var c in map.Values.OfType<Component>())
                for (var t = c.GetType(); t != null; t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is object v && map.TryGetValue(v, out var to)) f.SetValue(c, to);
            copy.transform.SetParent(parent);
            copy.Activate(copy.activeInHierarchy);
            return (T)(object)copy;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        bool active = true;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            // Every new object gets a RectTransform in this stub. Unity gives a GameObject built
            // in code a plain Transform.
            transform = new RectTransform();
            Attach(transform);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public GameObject gameObject => this;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            Attach(c);
            if (activeInHierarchy) c.Wake();
            return c;
        }

        void Attach(Component c)
        {
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            if (c is MonoBehaviour m)
            {
                PlayerLoop.behaviours.Add(m);
                if (m.GetType().Assembly != typeof(MonoBehaviour).Assembly) PlayerLoop.scripts.Add(m);
            }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) Activate(!was);
        }

        internal void Activate(bool on)
        {
            if (!active) return;
            foreach (var c in components.ToList())
                if (on) c.Wake(); else c.Sleep();
            foreach (var child in transform.children.ToList())
                child.gameObject.Activate(on);
        }

        internal GameObject Copy(Dictionary<object, object> map)
        {
            var copy = (GameObject)MemberwiseClone();
            map[this] = copy;
            typeof(GameObject).GetField("components", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(copy, new List<Component>());
            foreach (var c in components)
            {
                var cc = c.Clone();
                map[c] = cc;
                copy.Attach(cc);
                if (c == transform) copy.transform = (Transform)cc;
            }
            copy.transform.children = new List<Transform>();
            copy.transform.parent = null;
            foreach (var child in transform.children)
                child.gameObject.Copy(map).transform.SetParent(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awake;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal virtual Component Clone()
        {
            var c = (Component)MemberwiseClone();
            c.awake = false;
            return c;
        }
        internal virtual void Wake() { }
        internal virtual void Sleep() { }
    }

    public class Transform : Component
    {
        public Transform parent;
        internal List<Transform> children = new List<Transform>();
        public Vector3 position, localPosition;

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }
    }

    public class RectTransform : Transform { }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Camera : Behaviour
    {
        public float aspect;
        public static Camera main { get; private set; }
        /// <summary>
        /// Camera.main here is whichever camera woke last, with no tag check. Unity returns the
        /// enabled camera tagged MainCamera.
        /// </summary>
        internal override void Wake() => main = this;
    }

    public class Coroutine
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waiting;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal readonly List<PlayerLoop.Timed> invokes = new List<PlayerLoop.Timed>();

        internal override Component Clone()
        {
            var m = (MonoBehaviour)base.Clone();
            m.started = false;
            typeof(MonoBehaviour).GetField("coroutines", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(m, new List<Coroutine>());
            typeof(MonoBehaviour).GetField("invokes", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(m, new List<PlayerLoop.Timed>());
            return m;
        }

        internal override void Wake()
        {
            if (!awake)
            {
                awake = true;
                Call("Awake");
            }
            if (enabled) Call("OnEnable");
        }

        internal override void Sleep()
        {
            if (enabled) Call("OnDisable");
        }

        internal void Call(string method)
        {
            try
            {
                Method(method)?.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                PlayerLoop.Log(e.InnerException);
            }
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal MethodInfo Method(string method)
        {
            if (methods.TryGetValue((GetType(), method), out var found)) return found;
            for (var t = GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (found != null) break;
            }
            return methods[(GetType(), method)] = found;
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine();
            c.stack.Push(routine);
            coroutines.Add(c);
            // The routine runs to its first yield even when the object is inactive. Unity logs an
            // error and does not start a coroutine on an inactive object.
            PlayerLoop.Step(this, c);
            return c;
        }

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1);

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            if (Method(methodName) == null) return;
            invokes.Add(new PlayerLoop.Timed { method = methodName, due = PlayerLoop.time + time, rate = repeatRate });
        }

        public void CancelInvoke(string methodName) => invokes.RemoveAll(i => i.method == methodName);

        public bool IsInvoking(string methodName) => invokes.Any(i => i.method == methodName);
    }

    /// <summary>The engine's frame loop in game time: Start, Update, Invoke and coroutines.</summary>
    public static class PlayerLoop
    {
        internal class Timed { public string method; public double due; public float rate; }

        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        public static IEnumerable<MonoBehaviour> Objects => behaviours;
        internal static double time;
        public static bool quit;

        /// <summary>Forgets every object, as a new run of the player does.</summary>
        public static void Reset()
        {
            behaviours.Clear();
            scripts.Clear();
            errors.Clear();
            time = 0;
            quit = false;
        }

        /// <summary>What the scripts threw, as the player's log shows it; the frame goes on.</summary>
        public static readonly List<Exception> errors = new List<Exception>();

        internal static void Log(Exception e)
        {
            errors.Add(e);
            Console.Error.WriteLine(e);
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0 && !quit; i--) Frame();
        }

        public static void Frame()
        {
            time += Time.deltaTime;
            var now = scripts.Where(b => b.gameObject.activeInHierarchy && b.enabled).ToList();
            foreach (var b in now.Where(b => !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (var b in now) b.Call("Update");
            // Invokes and coroutines run here for every script, active or not. Unity stops a
            // script's coroutines when its object is deactivated.
            foreach (var b in scripts.Where(b => b.invokes.Count > 0 || b.coroutines.Count > 0).ToList())
            {
                foreach (var i in b.invokes.Where(i => i.due <= time + 1e-6).ToList())
                {
                    if (!b.invokes.Contains(i)) continue;
                    if (i.rate < 0) b.invokes.Remove(i); else i.due += Math.Max(i.rate, Time.deltaTime / 2);
                    b.Call(i.method);
                }
                foreach (var c in b.coroutines.ToList())
                    if (c.waiting == null || c.waiting is AsyncOperation op && op.isDone) Step(b, c);
            }
            Networking.UnityWebRequest.WaitAll();
            Input.up = false;
        }

        internal static void Step(MonoBehaviour b, Coroutine c)
        {
            c.waiting = null;
            while (c.stack.Count > 0)
            {
                var top = c.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Log(e);
                    break;
                }
                if (!more)
                {
                    c.stack.Pop();
                    continue;
                }
                if (top.Current is IEnumerator inner)
                {
                    c.stack.Push(inner);
                    continue;
                }
                c.waiting = top.Current;
                return;
            }
            b.coroutines.Remove(c);
        }
    }

    public class AsyncOperation
    {
        public virtual bool isDone => true;
    }

    public static class Time
    {
        /// <summary>
        /// Every frame here advances game time by the same fixed step. In Unity, deltaTime is
        /// measured anew each frame.
        /// </summary>
        public static float deltaTime = 0.02f;
    }

    public static class Application
    {
        public static string persistentDataPath = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-data")).FullName;
        public static void Quit() => PlayerLoop.quit = true;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class Input
    {
        static bool down;
        internal static bool up;
        /// <summary>Presses or releases the mouse button, as the player's hand does.</summary>
        public static void SetMouseButton(bool pressed)
        {
            up = down && !pressed;
            down = pressed;
        }
        /// <summary>
        /// The button argument is ignored, so every button reads as the one pressed through
        /// SetMouseButton. Unity tracks each button apart.
        /// </summary>
        public static bool GetMouseButton(int button) => down;
        public static bool GetMouseButtonUp(int button) => up;
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1);
        public static Color red => new Color(1, 0, 0);
        public static Color yellow => new Color(1, 0.92f, 0.016f);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;
        /// <summary>
        /// isPlaying stays true until Stop is called. In Unity it turns false by itself once a
        /// non-looping clip ends.
        /// </summary>
        public void Play() => isPlaying = clip != null;
        public void Stop() => isPlaying = false;
    }

    public static class JsonUtility
    {
        static readonly System.Text.Json.JsonSerializerOptions options = new System.Text.Json.JsonSerializerOptions { IncludeFields = true };
        public static T FromJson<T>(string json) => System.Text.Json.JsonSerializer.Deserialize<T>(json, options);
    }
}
