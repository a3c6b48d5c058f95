// Stand-in for the Unity engine (UnityEngine): only the members the game's scripts and the example call.
// Objects, components and their lifecycle (Awake, Start, Update, OnDestroy by name), coroutines,
// Instantiate, Resources and Application, run by a small host loop (Host) on host time. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Alive(Object o) => o is not null && !o.destroyed;
        public static implicit operator bool(Object o) => Alive(o);
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || !Alive(a) && !Alive(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);

        /// <summary>Clones the object's GameObject with its children and components; public fields of
        /// plain values and object references are copied, references inside the copied tree point at
        /// the copies. Awake runs on the copy when it is active.</summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = Clone(original as GameObject ?? ((Component)(Object)original).gameObject, parent, map);
            foreach (var pair in map)
            {
                if (pair.Key is not Component from || from is Transform) continue;
                for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    {
                        object v = f.GetValue(from);
                        if (v is Object o) f.SetValue(pair.Value, map.TryGetValue(o, out Object m) ? m : o);
                        else if (f.FieldType.IsValueType || v is string) f.SetValue(pair.Value, v);
                    }
            }
            Host.Wake(copy);
            return (T)map[original];
        }

        static GameObject Clone(GameObject g, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(g.name) { activeSelf = g.activeSelf };
            copy.transform.position = g.transform.position;
            copy.transform.SetParent(parent);
            map[g] = copy;
            map[g.transform] = copy.transform;
            foreach (Component c in g.components)
                if (c is not Transform) map[c] = copy.Add(c.GetType());
            foreach (Transform child in g.transform.children)
                Clone(child.gameObject, copy.transform, map);
            return copy;
        }

        /// <summary>A live component of the type on an active object, or null.</summary>
        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject g in GameObject.all)
                if (g && g.activeInHierarchy)
                    foreach (Component c in g.components)
                        if (type.IsInstanceOfType(c)) return c;
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Add(typeof(Transform));
            all.Add(this);
        }

        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>Showing wakes what was never awake; hiding stops the coroutines beneath.</summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) Host.Wake(this);
            else MonoBehaviour.StopWhere(b => !b.gameObject.activeInHierarchy);
        }

        public T GetComponent<T>() => (T)(object)components.Find(c => c is T);

        public T AddComponent<T>() where T : Component
        {
            var c = (T)Add(typeof(T));
            Host.Wake(this);
            return c;
        }

        internal Component Add(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }
    }

    public class Component : Object
    {
        internal bool awake, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; public double at; public bool done; }
        static readonly List<Routine> routines = new List<Routine>();

        /// <summary>Runs to the first yield at once, then resumes on later frames: null waits a frame,
        /// WaitForSecondsRealtime its seconds of host time.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            var r = new Routine { owner = this, body = routine };
            routines.Add(r);
            Step(r);
        }

        public void StopAllCoroutines() => StopWhere(b => b == this);

        internal static void StopWhere(Predicate<MonoBehaviour> which)
        {
            foreach (Routine r in routines.FindAll(r => which(r.owner))) r.done = true;
            routines.RemoveAll(r => r.done);
        }

        static void Step(Routine r)
        {
            if (!r.body.MoveNext() || r.done)
            {
                r.done = true;
                routines.Remove(r);
                return;
            }
            r.frame = Host.frameCount + 1;
            r.at = Host.time + (r.body.Current is WaitForSecondsRealtime w ? w.seconds : 0);
        }

        internal static void Resume()
        {
            foreach (Routine r in routines.ToArray())
                if (!r.done && r.frame <= Host.frameCount && r.at <= Host.time) Step(r);
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;
        public Vector3 position;

        public Transform parent => _parent;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform p)
        {
            _parent?.children.Remove(this);
            _parent = p;
            p?.children.Add(this);
        }
    }

    public class CanvasGroup : Behaviour { public float alpha = 1; }
    public class Sprite : Object { }
    public class HideInInspector : Attribute { }

    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 down => new Vector2(0, -1);
        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public static class Mathf
    {
        public static float Min(float a, float b) => Math.Min(a, b);
        public static int Min(int a, int b) => Math.Min(a, b);
        public static float Max(float a, float b) => Math.Max(a, b);
        public static float Pow(float f, float p) => (float)Math.Pow(f, p);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("[W] " + message);
        public static void LogError(object message) => Console.WriteLine("[E] " + message);
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>The host's part, not Unity's: registers an asset (a prefab) under its path.</summary>
        public static void Add(string path, Object asset) => assets[path] = asset;

        /// <summary>The registered asset; missing art is a blank Sprite.</summary>
        public static T Load<T>(string path) where T : Object
        {
            if (assets.TryGetValue(path, out Object asset)) return asset as T;
            return typeof(T) == typeof(Sprite) ? (T)(Object)new Sprite() : null;
        }
    }

    public static class Application
    {
        /// <summary>The save folder; the host may set it.</summary>
        public static string persistentDataPath { get; set; } = Environment.CurrentDirectory;

        /// <summary>Ends the host loop: OnDestroy runs on every awake component, then all is destroyed.</summary>
        public static void Quit()
        {
            Host.quit = true;
            foreach (GameObject g in GameObject.all.ToArray())
                foreach (Component c in g.components.ToArray())
                    if (c.awake) Host.Call(c, "OnDestroy");
            foreach (GameObject g in GameObject.all)
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
        }
    }

    /// <summary>The host loop, the part of Unity's player that runs frames: the example and the tests
    /// call it. Host time is the sum of the frames' lengths, so runs repeat.</summary>
    public static class Host
    {
        internal static double time;
        internal static int frameCount;
        internal static bool quit;
        static readonly List<(double at, Action action)> later = new List<(double, Action)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Runs one frame of the given seconds: pending Starts, Updates, coroutines, tweens.</summary>
        public static void Frame(float seconds)
        {
            if (quit) return;
            time += seconds;
            frameCount++;
            var live = new List<Component>();
            foreach (GameObject g in GameObject.all.ToArray())
                if (g && g.activeInHierarchy) live.AddRange(g.components);
            foreach (Component c in live)
                if (c.awake && !c.started && c.gameObject.activeInHierarchy) { c.started = true; Call(c, "Start"); }
            foreach (Component c in live)
                if (c.started && c.gameObject.activeInHierarchy) Call(c, "Update");
            MonoBehaviour.Resume();
            DG.Tweening.Tween.Step(seconds);
            foreach (var due in later.FindAll(l => l.at <= time))
            {
                later.Remove(due);
                due.action();
            }
        }

        /// <summary>Runs frames until Application.Quit or until the seconds have passed.</summary>
        public static void Run(float frameSeconds, float seconds)
        {
            for (float t = 0; t < seconds && !quit; t += frameSeconds) Frame(frameSeconds);
        }

        /// <summary>For the stand-ins: runs an action once the seconds of host time have passed.</summary>
        internal static void After(float seconds, Action action) => later.Add((time + seconds, action));

        internal static void Wake(GameObject g)
        {
            if (!g.activeInHierarchy) return;
            foreach (Component c in g.components.ToArray())
                if (!c.awake) { c.awake = true; Call(c, "Awake"); }
            foreach (Transform child in g.transform.children.ToArray()) Wake(child.gameObject);
        }

        /// <summary>Calls a lifecycle method by name, whatever its access, as Unity does.</summary>
        internal static void Call(Component c, string name)
        {
            if (!methods.TryGetValue((c.GetType(), name), out MethodInfo m))
            {
                for (Type t = c.GetType(); m == null && t != typeof(Component); t = t.BaseType)
                    m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[(c.GetType(), name)] = m;
            }
            m?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
