// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement and
// UnityEngine.SocialPlatforms), not Unity itself: objects and scenes, a loop of fixed 0.02 s steps,
// coroutines, box triggers and ray casts, only what the game's scripts call, so that player/ can
// run them. What the player would see and hear is written to standard output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
    /// <summary>The host's side of the engine: scenes, the loop and the objects of the loaded scene.</summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static List<(MonoBehaviour owner, IEnumerator routine, float at)> coroutines = new List<(MonoBehaviour, IEnumerator, float)>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        internal static List<Action> nextStep = new List<Action>();
        public static string pending, scene;
        public static float time;
        public static bool quit;

        public static IEnumerable<GameObject> Objects => objects.Where(o => o.activeInHierarchy).ToList();

        public static void Register(string name, Action build) => scenes[name] = build;

        /// <summary>Takes an object and its children out of the scene: a prefab, which only Instantiate puts in.</summary>
        public static GameObject Prefab(GameObject go)
        {
            objects.Remove(go);
            foreach (var child in go.transform.children) Prefab(child.gameObject);
            return go;
        }

        static void Load()
        {
            if (pending == null) return;
            scene = pending;
            pending = null;
            foreach (var o in objects.ToList()) o.Remove();
            contacts.Clear();
            Console.WriteLine("scene " + scene);
            scenes[scene]();
        }

        static List<MonoBehaviour> Scripts() => Objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static bool Live(Component c) => !c.destroyed && c.gameObject.activeInHierarchy;

        internal static void Send(GameObject go, string message, object arg)
        {
            foreach (var b in go.components.OfType<MonoBehaviour>().ToList()) Send(b, message, arg);
        }

        internal static void Send(MonoBehaviour b, string message, params object[] args)
        {
            if (b.destroyed) return;
            var key = (b.GetType(), message);
            if (!messages.TryGetValue(key, out var m))
                messages[key] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
        }

        /// <summary>One step of the loop: Awake and Start, FixedUpdate, triggers, Update, then coroutines.</summary>
        public static void Step()
        {
            foreach (var action in nextStep.ToList()) { nextStep.Remove(action); action(); }
            Load();
            List<MonoBehaviour> fresh;
            while ((fresh = Scripts().Where(b => !b.started).ToList()).Count > 0)
            {
                // Awake waits for this pass. Unity calls Awake on an active object as soon as it
                // is instantiated or its scene is loaded.
                foreach (var b in fresh.Where(b => !b.awoken)) { b.awoken = true; Send(b, "Awake"); }
                foreach (var b in fresh.Where(b => !b.started)) { b.started = true; Send(b, "Start"); }
            }
            // Exactly one FixedUpdate runs per step. Unity may run none or several in a frame,
            // depending on the frame's length.
            foreach (var b in Scripts()) if (Live(b)) Send(b, "FixedUpdate");
            Triggers();
            foreach (var b in Scripts()) if (Live(b)) Send(b, "Update");
            time += Time.deltaTime;
            foreach (var c in coroutines.Where(c => c.at <= time + 0.0001f).ToList())
            {
                coroutines.Remove(c);
                if (!c.owner.destroyed) Resume(c.owner, c.routine);
            }
            Load();
        }

        /// <summary>Runs the loop for that many seconds of game time, or until Application.Quit.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0 && !quit; i--) Step();
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                coroutines.Add((owner, routine, time + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
        }

        static void Triggers()
        {
            var colliders = Objects.SelectMany(o => o.components.OfType<Collider>()).ToList();
            var now = new HashSet<(Collider, Collider)>();
            // Any overlapping pair with a trigger counts here. Unity sends trigger messages only
            // when at least one object of the pair has a Rigidbody.
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if ((colliders[i].isTrigger || colliders[j].isTrigger) && colliders[i].Overlaps(colliders[j]))
                        now.Add((colliders[i], colliders[j]));
            foreach (var (a, b) in now.Except(contacts).ToList()) { Send(a.gameObject, "OnTriggerEnter", b); Send(b.gameObject, "OnTriggerEnter", a); }
            foreach (var (a, b) in contacts.Except(now).ToList()) { Send(a.gameObject, "OnTriggerExit", b); Send(b.gameObject, "OnTriggerExit", a); }
            contacts = now;
        }
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Removes at once, whereas Unity delays destruction until after the current Update loop,
        /// so the object stays usable until then.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (o is GameObject go) go.Remove();
            else if (o is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
        }

        /// <summary>
        /// Only GameObjects can be copied here: a component passed in throws InvalidCastException,
        /// where Unity clones its whole object and returns the copy's component. The copy is also
        /// always made active, while Unity keeps the original's active state.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var go = (GameObject)(Object)original;
            var copy = go.Copy(null, position - go.transform.position);
            copy.transform.rotation = rotation;
            copy.SetActive(true);
            return (T)(Object)copy;
        }

        public static T FindObjectOfType<T>() => Engine.Objects.SelectMany(o => o.components.OfType<T>()).FirstOrDefault();

        public static Object[] FindObjectsOfType(Type type)
        {
            var found = Engine.Objects.SelectMany(o => o.components.Where(type.IsInstanceOfType)).ToArray();
            var array = (Object[])Array.CreateInstance(type, found.Length);
            found.CopyTo(array, 0);
            return array;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) =>
            activeSelf = destroyed ? throw new MissingReferenceException("The GameObject " + name + " has been destroyed") : value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this, name = name };
            if (c is Transform t)
            {
                if (transform != null) { components.Remove(transform); t.position = transform.position; }
                transform = t;
            }
            components.Add(c);
            return c;
        }

        /// <summary>
        /// Inactive children are included here, while Unity's GetComponentsInChildren without an
        /// argument leaves out inactive objects.
        /// </summary>
        public T[] GetComponentsInChildren<T>() =>
            components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();

        /// <summary>
        /// Compares whole names only, whereas Unity also accepts a path of parent and child names
        /// separated by slashes.
        /// </summary>
        public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);

        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);

        /// <summary>
        /// A tag that no object uses, or one never defined, gives null here, whereas Unity throws
        /// UnityException for a tag that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Objects.FirstOrDefault(o => o.tag == tag);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Objects.Where(o => o.tag == tag).ToArray();

        internal void Remove()
        {
            foreach (var b in components.OfType<MonoBehaviour>().Where(b => b.awoken).ToList()) Engine.Send(b, "OnDestroy");
            destroyed = true;
            Engine.objects.Remove(this);
            transform.parent?.children.Remove(transform);
            foreach (var c in components) c.destroyed = true;
            foreach (var child in transform.children.ToList()) child.gameObject.Remove();
        }

        internal GameObject Copy(Transform parent, Vector3 offset)
        {
            var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.components.Clear();
            foreach (var c in components)
            {
                var clone = c.Clone(copy);
                copy.components.Add(clone);
                if (clone is Transform t)
                {
                    copy.transform = t;
                    t.children = new List<Transform>();
                    t.position = t.position + offset;
                    t.SetParent(parent);
                }
            }
            foreach (var child in transform.children) child.gameObject.Copy(copy.transform, offset);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool awoken, started;

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component Clone(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            c.awoken = c.started = false;
            return c;
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
    }

    public enum Space { World, Self }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal Transform parent;
        internal List<Transform> children = new List<Transform>();

        public Vector3 forward => rotation * new Vector3(0, 0, 1);

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }

        public void Rotate(float x, float y, float z, Space relativeTo = Space.Self) =>
            rotation = relativeTo == Space.Self ? rotation * Quaternion.Euler(x, y, z) : Quaternion.Euler(x, y, z) * rotation;

        public void Translate(Vector3 translation) => position = position + rotation * translation;

        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
    }

    /// <summary>A transform with a width and height, centred on its position.</summary>
    public class RectTransform : Transform
    {
        public float width, height;

        /// <summary>
        /// The rectangle is centred on position and ignores rotation, scale and pivot, which
        /// Unity's corners take into account. The corner order (bottom-left, top-left, top-right,
        /// bottom-right) is Unity's.
        /// </summary>
        public void GetWorldCorners(Vector3[] corners)
        {
            float w = width / 2, h = height / 2;
            corners[0] = position + new Vector3(-w, -h, 0);
            corners[1] = position + new Vector3(-w, h, 0);
            corners[2] = position + new Vector3(w, h, 0);
            corners[3] = position + new Vector3(w, -h, 0);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 forward => new Vector3(0, 0, 1);

        public float this[int i] => i == 0 ? x : i == 1 ? y : z;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
        public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);

        public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(a, b);

        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Quaternion
    {
        N.Quaternion q;

        public static Quaternion identity => new Quaternion { q = N.Quaternion.Identity };

        /// <summary>Degrees about z, then x, then y, as Unity turns them.</summary>
        public static Quaternion Euler(float x, float y, float z) =>
            new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll(y * MathF.PI / 180, x * MathF.PI / 180, z * MathF.PI / 180) };

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion { q = a.q * b.q };

        public static Vector3 operator *(Quaternion r, Vector3 v) => N.Vector3.Transform(v, r.q);

        public static Quaternion LookRotation(Vector3 forward)
        {
            N.Vector3 f = forward;
            if (f.LengthSquared() < 1e-10f) return identity;
            f = N.Vector3.Normalize(f);
            var right = N.Vector3.Cross(N.Vector3.UnitY, f);
            right = right.LengthSquared() < 1e-10f ? N.Vector3.UnitX : N.Vector3.Normalize(right);
            var up = N.Vector3.Cross(f, right);
            var m = new N.Matrix4x4(right.X, right.Y, right.Z, 0, up.X, up.Y, up.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1);
            return new Quaternion { q = N.Quaternion.CreateFromRotationMatrix(m) };
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) =>
            new Quaternion { q = N.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1)) };
    }

    /// <summary>
    /// Has no alpha channel, unlike Unity's Color, whose named colours have alpha 1.
    /// </summary>
    public struct Color
    {
        public float r, g, b;
        public static Color red => new Color { r = 1 };
        public static Color green => new Color { g = 1 };
        public static Color magenta => new Color { r = 1, b = 1 };
        public static Color gray => new Color { r = .5f, g = .5f, b = .5f };
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
        public static float Max(float a, float b) => Math.Max(a, b);
        public static int FloorToInt(float f) => (int)Math.Floor(f);
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        /// <summary>From min up to, not including, max; min when they are equal.</summary>
        public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
    }

    public static class Time
    {
        /// <summary>
        /// Fixed here. Unity's deltaTime is the length of the last frame, and only its
        /// fixedDeltaTime defaults to 0.02.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine("log " + message);
        /// <summary>
        /// Draws nothing, whereas Unity draws the line in the editor's Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    /// <summary>Editor drawing: nothing is drawn here.</summary>
    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawSphere(Vector3 center, float radius) { }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    /// <summary>Saved settings, in memory: 0 for a missing key.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static float GetFloat(string key) => values.TryGetValue(key, out var v) && v is float f ? f : 0;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Application
    {
        public static void OpenURL(string url) => Console.WriteLine("open " + url);

        public static void Quit()
        {
            Console.WriteLine("quit");
            Engine.quit = true;
        }
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("play " + gameObject.name + (mute ? " (muted)" : ""));
        }

        public void Stop() => isPlaying = false;
    }

    public class Sprite : Object { }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public float mass = 1;
    }

    /// <summary>A box at its transform's position, sized by its localScale.</summary>
    public class Collider : Component
    {
        public bool isTrigger;

        /// <summary>
        /// Compares axis-aligned boxes and ignores rotation, where Unity uses each collider's own
        /// shape and rotation. Boxes that only touch do not overlap.
        /// </summary>
        internal bool Overlaps(Collider other)
        {
            for (int i = 0; i < 3; i++)
                if (Math.Abs(transform.position[i] - other.transform.position[i]) * 2 >= transform.localScale[i] + other.transform.localScale[i])
                    return false;
            return true;
        }

        /// <summary>How far along the ray the box begins, or -1 when the ray misses it or starts in it.</summary>
        internal float Distance(Vector3 origin, Vector3 direction)
        {
            float near = 0, far = float.MaxValue;
            bool inside = true;
            for (int i = 0; i < 3; i++)
            {
                float low = transform.position[i] - transform.localScale[i] / 2, high = low + transform.localScale[i];
                inside &= origin[i] > low && origin[i] < high;
                if (Math.Abs(direction[i]) < 1e-6f)
                {
                    if (origin[i] < low || origin[i] > high) return -1;
                    continue;
                }
                float t1 = (low - origin[i]) / direction[i], t2 = (high - origin[i]) / direction[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return inside || near > far ? -1 : near;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            direction = N.Vector3.Normalize(direction);
            float best = maxDistance;
            foreach (var c in Engine.Objects.SelectMany(o => o.components.OfType<Collider>()))
            {
                float d = c.Distance(origin, direction);
                if (d >= 0 && d <= best)
                {
                    best = d;
                    hitInfo = new RaycastHit { collider = c, point = origin + direction * d };
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>The phone's Java side, as far as the package check asks it: the installed packages are the host's list.</summary>
    public class AndroidJavaObject
    {
        public static List<string> packages = new List<string>();
        object value;

        /// <summary>
        /// Answers only size and get, from the host's package list. Any other method gives an empty
        /// object, where Unity calls the Java method of that name.
        /// </summary>
        public T Call<T>(string method, params object[] args) => (T)(method switch
        {
            "size" => packages.Count,
            "get" => new AndroidJavaObject { value = packages[(int)args[0]] },
            _ => (object)new AndroidJavaObject()
        });

        public T Get<T>(string field) => (T)value;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }

        /// <summary>
        /// Ignores the field and returns an empty object, where Unity reads the Java static field.
        /// </summary>
        public T GetStatic<T>(string field) => (T)(object)new AndroidJavaObject();
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class RawImage : Behaviour
    {
        public Texture texture;
    }

    public class Image : Behaviour
    {
        public Sprite overrideSprite;
    }

    public class Button : Behaviour
    {
        /// <summary>The script method that a click calls, as the scene's click listener holds it.</summary>
        public Action onClick;
        public Image image => GetComponent<Image>();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the current step, as in Unity.</summary>
        public static void LoadScene(string sceneName) => Engine.pending = sceneName;
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform { }
}
