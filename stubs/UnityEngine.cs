// Stand-in for Unity's engine core (UnityEngine): objects, components, transforms, the player loop,
// Instantiate, Destroy, Invoke and trigger messages. Unity cannot run here; this does its part plainly.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Object
    {
        static int count;
        internal readonly int id = ++count;
        public string name;

        /// <summary>
        /// Only null converts to false here; in Unity a destroyed object also converts to false.
        /// </summary>
        public static implicit operator bool(Object exists) => exists != null;

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject can be copied here, and the rotation argument is ignored.
            GameObject clone = Engine.Clone(original as GameObject, null);
            clone.transform.position = position;
            Engine.Wake(clone);
            return clone as T;
        }

        // A later call does not postpone an earlier one.
        public static void Destroy(Object obj, float t = 0f)
        {
            // Only GameObjects can be destroyed here, where Unity also destroys single components.
            var o = (GameObject)obj;
            float due = Engine.time + t;
            if (!Engine.destroys.TryGetValue(o, out float was) || due < was) Engine.destroys[o] = due;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        readonly bool prefab;

        public GameObject(string name, GameObject parent = null) : this(name, parent, parent != null && parent.prefab) { }

        GameObject(string name, GameObject parent, bool prefab)
        {
            this.name = name;
            this.prefab = prefab;
            transform = new Transform { gameObject = this };
            if (parent != null) {
                transform.parent = parent.transform;
                transform.localPosition = new Vector3();
            }
            if (!prefab) Engine.objects.Add(this);
        }

        // A prefab is an asset: never in the scene, never sent messages; Instantiate copies it.
        public static GameObject Prefab(string name) => new GameObject(name, null, true);

        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && !prefab && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Deactivating sends no OnDisable, which Unity does.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was) Engine.Wake(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>(object serialized = null) where T : Component => (T)AddComponent(typeof(T), serialized);

        // serialized: a component whose public and [SerializeField] fields are copied, or an anonymous
        // object whose properties set the fields of the same names, as a scene file does.
        public Component AddComponent(Type type, object serialized = null)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (serialized is Component original) {
                for (var t = type; t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField)))) f.SetValue(c, f.GetValue(original));
            } else if (serialized != null) {
                foreach (var p in serialized.GetType().GetProperties())
                    type.GetField(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(c, p.GetValue(serialized));
            }
            return c;
        }

        /// <summary>
        /// This matches the whole name only, while Unity's Find also takes a path with slashes.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Engine.invokes.Add((Engine.time + time, this, methodName));
    }

    // Positions only: world position = parent's + local; rotation and scale do not move children.
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 position {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public Transform parent {
            get => parentTransform;
            set {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public void Translate(Vector3 translation) => position += translation;
    }

    // The player loop: one fixed step a frame, messages found by name.
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(float due, MonoBehaviour behaviour, string method)> invokes = new List<(float, MonoBehaviour, string)>();
        internal static readonly Dictionary<GameObject, float> destroys = new Dictionary<GameObject, float>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static long frame;
        static bool loading;
        static string lastError;

        public static float time => frame * Time.deltaTime;

        public static void Load(int buildIndex)
        {
            SceneManager.pending = -1;
            if (!SceneManager.scenes.TryGetValue(buildIndex, out Action build)) {
                Console.WriteLine("Scene with build index " + buildIndex + " couldn't be loaded");
                return;
            }
            foreach (var o in objects) o.destroyed = true;
            objects.Clear();
            invokes.Clear();
            destroys.Clear();
            touching.Clear();
            loading = true;
            build();
            loading = false;
            foreach (var o in objects.Where(o => o.transform.parent == null).ToList()) Wake(o);
            // The new scene's first frame runs before any input reaches it.
            Step();
        }

        /// <summary>
        /// Triggers run between Update and LateUpdate, whereas Unity sends trigger messages in its
        /// physics step ahead of Update. There is no FixedUpdate.
        /// </summary>
        public static void Step()
        {
            // Objects activated by a Start also start before the first Update.
            for (List<MonoBehaviour> fresh; (fresh = Behaviours().Where(b => !b.started).ToList()).Count > 0;) {
                foreach (var b in fresh) {
                    if (!b.started && b.gameObject.activeInHierarchy) {
                        b.started = true;
                        Send(b, "Start");
                    }
                }
            }
            foreach (var b in Behaviours()) if (b.started) Send(b, "Update");
            Triggers();
            foreach (var b in Behaviours()) if (b.started) Send(b, "LateUpdate");
            frame++;
            foreach (var i in invokes.Where(i => i.due <= time + 0.001f).ToList()) {
                invokes.Remove(i);
                Send(i.behaviour, i.method);
            }
            foreach (var d in destroys.Where(d => d.Value <= time + 0.001f).ToList()) {
                destroys.Remove(d.Key);
                Remove(d.Key);
            }
            GUI.labels.Clear();
            foreach (var b in Behaviours()) Send(b, "OnGUI");
            if (SceneManager.pending >= 0) Load(SceneManager.pending);
        }

        static List<MonoBehaviour> Behaviours() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        // Awake once, OnEnable on each activation, for the object and its active children.
        internal static void Wake(GameObject o)
        {
            if (loading || !o.activeInHierarchy) return;
            foreach (var b in o.components.OfType<MonoBehaviour>().ToList()) {
                if (!b.awoken) {
                    b.awoken = true;
                    Send(b, "Awake");
                }
                Send(b, "OnEnable");
            }
            foreach (var child in o.transform.children.ToList()) Wake(child.gameObject);
        }

        internal static GameObject Clone(GameObject original, GameObject parent)
        {
            var copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name, parent) { tag = original.tag, activeSelf = original.activeSelf };
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            foreach (var c in original.components) copy.AddComponent(c.GetType(), c);
            foreach (var child in original.transform.children) Clone(child.gameObject, copy);
            return copy;
        }

        static void Remove(GameObject o)
        {
            o.transform.parent?.children.Remove(o.transform);
            foreach (var child in o.transform.children.ToList()) Remove(child.gameObject);
            o.destroyed = true;
            objects.Remove(o);
        }

        // Box colliders: each step, pairs that start overlapping get Enter, all overlapping pairs get
        // Stay, and pairs that stop get Exit.
        static void Triggers()
        {
            // Any two active box colliders trigger each other, while Unity needs a trigger
            // collider and a Rigidbody on one side.
            var colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (colliders[i].Overlaps(colliders[j])) now.Add(colliders[i].id < colliders[j].id ? (colliders[i], colliders[j]) : (colliders[j], colliders[i]));
            foreach (var p in now) {
                if (!touching.Contains(p)) Pair(p, "OnTriggerEnter");
                Pair(p, "OnTriggerStay");
            }
            foreach (var p in touching)
                if (!now.Contains(p) && p.Item1.gameObject.activeInHierarchy && p.Item2.gameObject.activeInHierarchy) Pair(p, "OnTriggerExit");
            touching = now;
        }

        static void Pair((Collider a, Collider b) p, string message)
        {
            foreach (var c in p.a.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(c, message, p.b);
            foreach (var c in p.b.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(c, message, p.a);
        }

        // Private messages included; an exception is printed (once while it repeats) and the loop goes on.
        static void Send(MonoBehaviour b, string message, params object[] args)
        {
            if (!b.gameObject.activeInHierarchy) return;
            MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try {
                m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
            } catch (TargetInvocationException e) {
                string error = e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + b.GetType().Name + "." + message + ")";
                if (error != lastError) Console.WriteLine(lastError = error);
            }
        }
    }
}
