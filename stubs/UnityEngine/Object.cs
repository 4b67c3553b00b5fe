// Stand-in for the Unity engine's object model (Object, GameObject, Component, MonoBehaviour,
// Transform). Unity itself is not rebuilt: this keeps only what the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null and converts to false.
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// This destroys at once and runs OnDestroy during the call, whereas Unity defers
        /// destruction to the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go) go.DestroyTree();
            else if (!ReferenceEquals(obj, null)) obj.destroyed = true;
        }

        // Scenes are not written, so nothing is unloaded on a scene change; every object survives.
        public static void DontDestroyOnLoad(Object target) { }

        /// <summary>Prefabs come from views (Resources.Load), so an instance is built again from its view.</summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            // Only a GameObject original works here, because a component original fails this cast,
            // whereas Unity also clones from a component and returns the clone's component.
            GameObject go = View.Build(((GameObject)(Object)original).view);
            go.transform.SetParent(parent);
            return (T)(Object)go;
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> All = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal View view;
        private bool _active = true;

        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool rect, bool inScene = true)
        {
            this.name = name;
            Transform t = rect ? new RectTransform() : new Transform();
            t.gameObject = this;
            components.Add(t);
            if (inScene) All.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return _active; } }
        public bool activeInHierarchy
        {
            get { return _active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        /// <summary>
        /// Only the flag changes here, and no OnEnable or OnDisable is sent, whereas Unity sends
        /// both.
        /// </summary>
        public void SetActive(bool value) { _active = value; }

        public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }

        internal Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            // Awake runs here even on an inactive object, whereas Unity waits until the object is
            // first active.
            if (c is MonoBehaviour mb) mb.Call("Awake");
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components) if (c is T t) return t;
            return null;
        }

        internal void DestroyTree()
        {
            foreach (Transform child in transform.children.ToList()) child.gameObject.DestroyTree();
            transform.SetParent(null);
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>()) mb.Call("OnDestroy");
            destroyed = true;
            foreach (Component c in components) c.destroyed = true;
            All.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Calls a message method (Awake, Start, Update, animation events) of any visibility, as Unity does.</summary>
        internal void Call(string method, params object[] args)
        {
            for (Type t = GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var m = t.GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
                    | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly);
                if (m != null)
                {
                    m.Invoke(this, m.GetParameters().Length == 0 ? null : args);
                    return;
                }
            }
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition;

        /// <summary>Finds a descendant by a path of child names; null when a step is missing.</summary>
        public Transform Find(string path)
        {
            Transform cur = this;
            foreach (string step in path.Split('/'))
            {
                cur = cur.children.FirstOrDefault(c => c.gameObject.name == step);
                if (cur == null) return null;
            }
            return cur;
        }

        public void SetParent(Transform newParent)
        {
            if (parent != null) parent.children.Remove(this);
            parent = newParent;
            if (newParent != null) newParent.children.Add(this);
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public void SetAsLastSibling() { SetSiblingIndex(parent.children.Count - 1); }
        public void SetSiblingIndex(int index)
        {
            parent.children.Remove(this);
            parent.children.Insert(Math.Min(index, parent.children.Count), this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }
}
