// Engine stand-in: a plain replacement for Unity's objects, components and script messages, with
// only the members the game's scripts, the example and the tests call. No rendering or physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name { get; set; }

        static bool Dead(Object o) => o is null || o.destroyed;
        public static implicit operator bool(Object o) => !Dead(o);
        public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>
        /// Destroys at once, clearing flags and detaching the object before the call returns, so a
        /// destroyed object compares equal to null straight away. Unity's Destroy waits until the
        /// end of the current frame, and only DestroyImmediate acts at once; here both act at once.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (o is GameObject g)
            {
                foreach (Transform child in g.transform)
                    Destroy(child.gameObject);
                g.destroyed = true;
                EngineHost.Refresh(g);
                g.components.ForEach(c => c.destroyed = true);
                EngineHost.objects.Remove(g);
                g.transform.parent = null;
            }
            else if (o is Component c)
            {
                c.destroyed = true;
                (c as MonoBehaviour)?.Refresh();
                c.gameObject.components.Remove(c);
            }
            else if (o is not null)
                o.destroyed = true;
        }

        public static void DestroyImmediate(Object o) => Destroy(o);

        public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).kept = true;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = Attach(new Transform());
            EngineHost.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            EngineHost.Refresh(this);
        }

        T Attach<T>(T c) where T : Component
        {
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = Attach(new T());
            (c as MonoBehaviour)?.Refresh();
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get => parentTransform;
            // Keeps localPosition and localRotation, so the world position moves with the new
            // parent. Unity's parent setter keeps the world position and recomputes the local
            // values.
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        /// <summary>
        /// Transforms carry no scale, so world position combines parent rotation and offset only.
        /// Unity also applies the parent's scale.
        /// </summary>
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 localEulerAngles
        {
            get => localRotation.eulerAngles;
            set => localRotation = Quaternion.Euler(value);
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
        public void Rotate(Vector3 eulers) => localRotation *= Quaternion.Euler(eulers);
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
    }

    public class MonoBehaviour : Component
    {
        bool awoken;
        internal bool on, started;
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        // Awake and OnEnable when the object becomes active (after a scene is built), OnDisable when not.
        internal void Refresh()
        {
            bool active = !EngineHost.building && !destroyed && gameObject.activeInHierarchy;
            if (active == on)
                return;
            on = active;
            if (active && !awoken)
            {
                awoken = true;
                Send("Awake");
            }
            Send(active ? "OnEnable" : "OnDisable");
        }

        // Calls a message the script declares, whatever its access, as the engine does by name.
        internal void Send(string message, params object[] args)
        {
            var key = (GetType(), message);
            if (!messages.TryGetValue(key, out var method))
            {
                for (var t = GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message);
                messages[key] = method;
            }
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
        }

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            EngineHost.invokes.Add(new EngineHost.Invocation { owner = this, method = methodName, due = Time.time + time, repeat = repeatRate });

        public void StartCoroutine(IEnumerator routine) =>
            EngineHost.Resume(new EngineHost.Invocation { owner = this, routine = routine });
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
