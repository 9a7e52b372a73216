// Stand-in for the Unity engine: Object (destroyed equals null), Instantiate with deep cloning, ScriptableObject.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// Base of every engine object. A destroyed object (or one from before Host.Reset) compares
    /// equal to null and tests false.
    /// </summary>
    public class Object
    {
        [NonSerialized] internal string m_name = "";
        [NonSerialized] internal readonly int id = ++Loop.lastId;
        [NonSerialized] internal readonly int epoch = Loop.epoch;
        [NonSerialized] internal bool destroyed;

        internal bool alive { get { return !destroyed && epoch == Loop.epoch; } }

        public string name
        {
            get { Component c = this as Component; return c != null ? c.gameObject.m_name : m_name; }
            set { Component c = this as Component; if (c != null) c.gameObject.m_name = value; else m_name = value; }
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        #region Null semantics
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null, bNull = (object)b == null;
            if (aNull && bNull) return true;
            if (aNull) return !b.alive;
            if (bNull) return !a.alive;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return o != null; }
        #endregion

        #region Static API
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Cloner.clone(original, position, rotation);
        }

        /// <summary>
        /// Destroys the object at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj != null && !Loop.destroyQueue.Contains(obj))
                Loop.destroyQueue.Add(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            Loop.destroyNow(obj);
        }

        /// <summary>
        /// Keeps the object (a GameObject, or a component's GameObject) across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.kept = true;
        }
        #endregion
    }

    /// <summary>
    /// A data asset.
    /// </summary>
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            // Runs only the constructor. Unity's CreateInstance also calls the object's Awake and
            // OnEnable.
            return (T)Activator.CreateInstance(typeof(T), true);
        }
    }

    /// <summary>
    /// Instantiate: copies an object tree with every field of every component; references into
    /// the original tree (also inside lists, arrays and [Serializable] plain classes) lead to the
    /// copies, references outside it are kept.
    /// </summary>
    internal static class Cloner
    {
        internal static Object clone(Object original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject root = original as GameObject ?? ((Component)original).gameObject;
            var originals = new List<Component>();
            GameObject cloneRoot = cloneTree(root, null, map, originals);
            for (int i = 0; i < originals.Count; i++)
                copyFields(originals[i], (Component)map[originals[i]], map);
            cloneRoot.m_name = root.m_name + "(Clone)";
            cloneRoot.transform.position = position;
            cloneRoot.transform.rotation = rotation;
            Loop.sync(Loop.subtree(cloneRoot));
            return (Object)map[original];
        }

        private static GameObject cloneTree(GameObject go, Transform parent, Dictionary<object, object> map, List<Component> originals)
        {
            var copy = new GameObject(go.m_name, false);
            copy.activeSelf = go.activeSelf;
            map[go] = copy;
            foreach (Component c in go.components)
            {
                var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.attach(cc);
                map[c] = cc;
                originals.Add(c);
            }
            if (parent != null)
            {
                copy.transform.m_parent = parent;
                parent.children.Add(copy.transform);
            }
            foreach (Transform child in go.transform.children)
                cloneTree(child.gameObject, copy.transform, map, originals);
            return copy;
        }

        private static void copyFields(object source, object target, Dictionary<object, object> map)
        {
            for (Type t = source.GetType(); t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute), false))
                        f.SetValue(target, copyValue(f.GetValue(source), map));
        }

        private static object copyValue(object value, Dictionary<object, object> map)
        {
            object copy;
            if (value == null) return null;
            if (map.TryGetValue(value, out copy)) return copy;
            Type t = value.GetType();
            if (value is Object || t.IsValueType || value is string || value is Delegate) return value;
            var array = value as Array;
            if (array != null && array.Rank == 1)
            {
                Array newArray = Array.CreateInstance(t.GetElementType(), array.Length);
                map[value] = newArray;
                for (int i = 0; i < array.Length; i++)
                    newArray.SetValue(copyValue(array.GetValue(i), map), i);
                return newArray;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(t);
                map[value] = list;
                foreach (object item in (IList)value)
                    list.Add(copyValue(item, map));
                return list;
            }
            if (t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly)
            {
                bool hasDefault = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
                object plain = hasDefault ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
                map[value] = plain;
                copyFields(value, plain, map);
                return plain;
            }
            // Any other reference, a Dictionary for instance, is shared with the original. Unity
            // does not serialize such fields, so a clone there keeps the value its own field
            // initializer gave it.
            return value;
        }
    }
}
