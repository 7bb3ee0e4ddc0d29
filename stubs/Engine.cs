// Stand-in for the Unity engine (UnityEngine), which can't run here: the scene objects, the
// messages sent to scripts by name and the frame loop, as far as the game's scripts use them.
// For the host it adds Host.RunFrame and Host.ClearScene. Not the real engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null.
        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(GameObject obj, float t = 0f) => obj.dieAt = Math.Min(obj.dieAt, Host.time + t);

        public static T FindObjectOfType<T>() where T : Object =>
            Host.Live().OfType<T>().FirstOrDefault();

        /// <summary>A copy of the object and its components' values, without children.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            foreach (var c in original.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)c.MemberwiseClone();
                clone.awake = clone.started = false;
                copy.Attach(clone);
            }
            copy.transform.position = position;
            copy.transform.eulerAngles = rotation.eulerAngles;
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        bool active = true;
        internal float dieAt = float.PositiveInfinity;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = (Transform)Attach(components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            foreach (var t in components.Where(t => t != typeof(RectTransform)))
                Attach((Component)Activator.CreateInstance(t));
            Host.objects.Add(this);
        }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public bool CompareTag(string tag) => this.tag == tag;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>Activating wakes the scripts of the object and its children, or enables them again.</summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (was || !activeInHierarchy) return;
            foreach (var b in Host.Live().OfType<MonoBehaviour>().Where(b => b.transform.IsChildOf(transform)))
            {
                if (b.awake) b.Send("OnEnable");
                else b.Wake();
            }
        }

        public static GameObject FindGameObjectWithTag(string tag) =>
            Host.objects.FirstOrDefault(o => o.activeInHierarchy && o.CompareTag(tag));

        internal void Die()
        {
            foreach (var o in Host.objects.Where(o => o.transform.IsChildOf(transform)).ToList())
            {
                Host.objects.Remove(o);
                o.destroyed = true;
                o.components.ForEach(c => c.destroyed = true);
            }
        }
    }

    public class Component : Object
    {
        internal bool awake, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    }

    public class MonoBehaviour : Component
    {
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Calls the script's method of that name, public or private, if it has one.</summary>
        internal void Send(string message, object arg = null)
        {
            var key = (GetType(), message);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
        }

        internal void Wake()
        {
            if (awake) return;
            awake = true;
            Send("Awake");
            Send("OnEnable");
        }

        /// <summary>Start runs once, before the first frame message that reaches a woken script.</summary>
        internal void Step(string message, object arg = null)
        {
            if (!awake) return;
            if (!started)
            {
                started = true;
                Send("Start");
            }
            if (message != null) Send(message, arg);
        }
    }

    public class Transform : Component
    {
        Vector3 angles;
        public Vector3 localPosition;
        public Transform parent { get; private set; }

        /// <summary>A child follows its parent's position.</summary>
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Vector3 eulerAngles
        {
            get => angles;
            set => angles = new Vector3(Degrees(value.x), Degrees(value.y), Degrees(value.z));
        }

        static float Degrees(float a) => (a % 360f + 360f) % 360f;

        public Vector3 forward => Turn(new Vector3(0, 0, 1));
        public Vector3 right => Turn(new Vector3(1, 0, 0));

        /// <summary>Turns a vector by the euler angles as Unity does: about Z, then X, then Y.</summary>
        Vector3 Turn(Vector3 v)
        {
            float r = MathF.PI / 180f;
            float sz = MathF.Sin(angles.z * r), cz = MathF.Cos(angles.z * r);
            float sx = MathF.Sin(angles.x * r), cx = MathF.Cos(angles.x * r);
            float sy = MathF.Sin(angles.y * r), cy = MathF.Cos(angles.y * r);
            v = new Vector3(v.x * cz - v.y * sz, v.x * sz + v.y * cz, v.z);
            v = new Vector3(v.x, v.y * cx - v.z * sx, v.y * sx + v.z * cx);
            return new Vector3(v.x * cy + v.z * sy, v.y, -v.x * sy + v.z * cy);
        }

        public void LookAt(Vector3 target)
        {
            Vector3 d = target - position;
            float r = 180f / MathF.PI;
            eulerAngles = new Vector3(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * r, MathF.Atan2(d.x, d.z) * r, 0);
        }

        public void Translate(Vector3 translation, Space relativeTo = Space.Self) =>
            position += relativeTo == Space.World ? translation : Turn(translation);

        /// <summary>Keeps the world position.</summary>
        public void SetParent(Transform p)
        {
            Vector3 world = position;
            parent = p;
            position = world;
        }

        internal bool IsChildOf(Transform t) => this == t || (parent != null && parent.IsChildOf(t));
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    /// <summary>The host's two calls: run one frame, and clear the scene.</summary>
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static float time;

        /// <summary>The components now in the scene; each is left out if its object is inactive when reached.</summary>
        internal static IEnumerable<Component> Live() => objects.SelectMany(o => o.components).ToList().Where(c => c.gameObject.activeInHierarchy);
        static IEnumerable<MonoBehaviour> Scripts() => Live().OfType<MonoBehaviour>();

        /// <summary>Awake and OnEnable of new active scripts, Start, FixedUpdate, triggers, Update, then due Destroys.</summary>
        public static void RunFrame()
        {
            foreach (var b in Scripts()) b.Wake();
            foreach (var b in Scripts()) b.Step(null);
            foreach (var b in Scripts()) b.Step("FixedUpdate");
            Physics.Step();
            foreach (var b in Scripts()) b.Step("Update");
            time += Time.deltaTime;
            foreach (var o in objects.Where(o => o.dieAt <= time).ToList()) o.Die();
        }

        public static void ClearScene()
        {
            objects.Clear();
            time = 0;
            Physics.Clear();
        }
    }
}
