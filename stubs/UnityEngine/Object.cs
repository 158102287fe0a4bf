// Stand-in for the game engine's object model (Object, Component, Behaviour, MonoBehaviour, GameObject)
// and its frame loop. It is not the engine: nothing is rendered, simulated or played. It only lets the
// game's scripts run; the start (example/) plays the engine's part through Engine.Frame, SendMessage
// and SceneManager.LoadScene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        internal Object Copy()
        {
            return (Object)MemberwiseClone();
        }

        /// <summary>
        /// As in the engine, an object is false in an if once it is null or destroyed.
        /// </summary>
        public static implicit operator bool(Object o)
        {
            return o != null && !o.destroyed;
        }

        /// <summary>
        /// Destruction is immediate in this stub and calls no OnDestroy, unlike Unity, which delays
        /// Destroy until after the current Update loop.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (o is GameObject go)
                go.Remove();
            else if (o is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        public static void DontDestroyOnLoad(Object o)
        {
            ((o as Component)?.gameObject ?? (GameObject)o).kept = true;
        }

        /// <summary>
        /// Clones the object with its children and components; references to its own parts point at the
        /// clone's parts. The clone starts active.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            GameObject clone = original.Clone(map, null);
            foreach (Component c in map.Values.OfType<Component>())
                for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object part))
                            f.SetValue(c, part);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            // The clone is always made active here, unlike Unity, where a copy keeps the
            // original's active state.
            clone.SetActive(true);
            return clone;
        }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        private bool _enabled = true;

        public bool enabled
        {
            get => _enabled;
            // Disabling calls no OnDisable in this stub, unlike Unity.
            set
            {
                bool wake = value && !_enabled && gameObject.activeInHierarchy;
                _enabled = value;
                if (wake)
                    (this as MonoBehaviour)?.Wake();
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        private bool _awoken;

        internal void Wake()
        {
            if (!_awoken)
            {
                _awoken = true;
                Call("Awake");
            }
            if (enabled && gameObject.activeInHierarchy)
                Call("OnEnable");
        }

        /// <summary>
        /// Calls one of the script's message methods by name, as the engine does.
        /// </summary>
        internal void Call(string method, object value = null)
        {
            MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null)
                m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
        }

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, 0f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Pending { target = this, method = methodName, due = Time.time + time, repeat = repeatRate });
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool kept;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            all.Add(this);
        }

        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public static GameObject FindWithTag(string tag)
        {
            return all.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            if (activeInHierarchy && !SceneManager.loading)
                (c as MonoBehaviour)?.Wake();
            return c;
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            // Deactivating calls no OnDisable here, unlike Unity.
            activeSelf = value;
            if (!was && activeInHierarchy && !SceneManager.loading)
                Activate();
        }

        /// <summary>
        /// Awake (the first time) and OnEnable for every behaviour that has just become active.
        /// </summary>
        internal void Activate()
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
                b.Wake();
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.activeSelf)
                    child.gameObject.Activate();
        }

        /// <summary>
        /// Calls the named method on every script of the object; the start plays the engine's physics
        /// and camera with it.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A message with no receiver is ignored here, unlike Unity, whose default SendMessage
            // logs an error.
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
                b.Call(methodName, value);
        }

        internal void Remove()
        {
            destroyed = true;
            all.Remove(this);
            foreach (Component c in components)
                c.destroyed = true;
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.Remove();
            transform.parent?.children.Remove(transform);
        }

        internal GameObject Clone(Dictionary<Object, Object> map, Transform parent)
        {
            var clone = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            clone.transform.parent = parent;
            clone.transform.localPosition = transform.localPosition;
            clone.transform.localScale = transform.localScale;
            clone.transform.rotation = transform.rotation;
            map[this] = clone;
            map[transform] = clone.transform;
            foreach (Component c in components.Skip(1))
            {
                var copy = (Component)c.Copy();
                copy.gameObject = clone;
                clone.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in transform.children)
                child.gameObject.Clone(map, clone.transform);
            return clone;
        }
    }

    /// <summary>
    /// The frame loop: Update, the Invokes that fall due, then LateUpdate.
    /// </summary>
    public static class Engine
    {
        internal class Pending
        {
            public MonoBehaviour target;
            public string method;
            public float due, repeat;
        }

        internal static List<Pending> invokes = new List<Pending>();

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            // This stub never calls Start, which Unity calls before a script's first Update.
            Each("Update");
            foreach (Pending p in invokes.ToArray())
            {
                if (p.due > Time.time + 0.0001f)
                    continue;
                if (p.repeat > 0f && p.target)
                    p.due += p.repeat;
                else
                    invokes.Remove(p);
                if (p.target)
                    p.target.Call(p.method);
            }
            Each("LateUpdate");
        }

        private static void Each(string method)
        {
            foreach (GameObject go in GameObject.all.ToArray())
                if (go.activeInHierarchy)
                    foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
                        if (b && b.enabled)
                            b.Call(method);
        }
    }
}
