// Stand-in for the Unity engine: GameObject, Component, Behaviour and MonoBehaviour (messages and coroutines).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// An object in a scene (or an asset made inside Host.BuildAssets): a name, an active flag and
    /// its components, the first of which is its Transform.
    /// </summary>
    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal Transform m_transform;
        [NonSerialized] internal bool activeSelfFlag = true;
        [NonSerialized] internal bool kept;
        [NonSerialized] internal readonly bool isAsset = Loop.buildingAssets;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool withTransform)
        {
            m_name = name;
            if (!isAsset) Loop.objects.Add(this);
            if (withTransform) attach(new Transform());
        }

        public Transform transform { get { return m_transform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelfFlag; } internal set { activeSelfFlag = value; } }

        public bool activeInHierarchy
        {
            get { return activeSelfFlag && (m_transform.m_parent == null || m_transform.m_parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            activeSelfFlag = value;
            Loop.sync(Loop.subtree(this));
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in Loop.objects)
                if (go.alive && go.m_name == name && go.activeInHierarchy)
                    return go;
            return null;
        }

        #region Components
        internal void attach(Component c)
        {
            c.m_gameObject = this;
            if (c is Transform) m_transform = (Transform)c;
            components.Add(c);
            if (!isAsset) Loop.components.Add(c);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)addComponent(typeof(T));
        }

        internal Component addComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.m_Type0) == null)
                    addComponent(r.m_Type0);
            if (type == typeof(RectTransform))
                return m_transform as RectTransform ?? replaceTransform();
            var c = (Component)Activator.CreateInstance(type, true);
            attach(c);
            Loop.sync(new List<Component> { c });
            return c;
        }

        /// <summary>
        /// Turns the Transform into a RectTransform with the same place, parent and children.
        /// </summary>
        private RectTransform replaceTransform()
        {
            Transform old = m_transform;
            var rt = new RectTransform();
            rt.m_localPosition = old.m_localPosition;
            rt.m_localRotation = old.m_localRotation;
            rt.m_parent = old.m_parent;
            rt.children = old.children;
            foreach (Transform child in rt.children) child.m_parent = rt;
            if (old.m_parent != null) old.m_parent.children[old.m_parent.children.IndexOf(old)] = rt;
            rt.m_gameObject = this;
            components[0] = rt;
            m_transform = rt;
            if (!isAsset) Loop.components[Loop.components.IndexOf(old)] = rt;
            old.destroyed = true;
            return rt;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        #endregion
    }

    /// <summary>
    /// A part attached to a GameObject.
    /// </summary>
    public class Component : Object
    {
        [NonSerialized] internal GameObject m_gameObject;
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool on;
        [NonSerialized] internal bool started;

        public GameObject gameObject { get { return m_gameObject; } }
        public Transform transform { get { return m_gameObject.m_transform; } }

        public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }

        #region Life cycle hooks
        internal virtual void awake() { }
        internal virtual void enable() { }
        internal virtual void disable() { }
        #endregion
    }

    /// <summary>
    /// A component that stays enabled: nothing in the game switches one off.
    /// </summary>
    public class Behaviour : Component
    {
    }

    /// <summary>
    /// A game script: its messages (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate,
    /// OnDisable, OnApplicationPause, OnApplicationQuit) are found by name at any access level.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        private static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();

        internal override void awake() { send("Awake"); }
        internal override void enable() { send("OnEnable"); }
        internal override void disable() { send("OnDisable"); }

        /// <summary>
        /// Calls the named method if the script has one; an exception is printed, not thrown.
        /// A Start that returns IEnumerator runs as a coroutine.
        /// </summary>
        internal void send(string message, params object[] args)
        {
            MethodInfo m = find(GetType(), message, args.Length);
            if (m == null) return;
            try
            {
                IEnumerator routine = m.Invoke(this, args) as IEnumerator;
                if (routine != null) StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Loop.report(e.InnerException);
            }
        }

        private static MethodInfo find(Type type, string name, int parameters)
        {
            string key = type.FullName + ":" + name + ":" + parameters;
            MethodInfo found;
            if (messages.TryGetValue(key, out found)) return found;
            for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == parameters) { found = m; break; }
            messages[key] = found;
            return found;
        }

        #region Coroutines
        /// <summary>
        /// Runs the routine up to its first yield now, then on each frame after Update.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Loop.startRoutine(this, routine);
        }

        /// <summary>
        /// Starts the method of that name (any access level) as a coroutine.
        /// </summary>
        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = find(GetType(), methodName, 0);
            if (m == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            IEnumerator routine;
            try { routine = (IEnumerator)m.Invoke(this, null); }
            catch (TargetInvocationException e) { Loop.report(e.InnerException); return null; }
            return Loop.startRoutine(this, routine);
        }

        #endregion

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    /// <summary>
    /// A running coroutine; yielding it waits until it ends.
    /// </summary>
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal int frame;
        internal double until;
        internal object waitFor;
    }
}
