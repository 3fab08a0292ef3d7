// Stand-in for the Unity engine's scene objects: Object (a destroyed object compares equal to null), GameObject
// (name, tag, active state, components, child objects, the live objects of the scene), Component, Transform and
// MonoBehaviour, with Instantiate and Destroy.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Destroys at once (Unity waits for the end of the frame). Destroying null or a destroyed object does nothing.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj != null)
                obj.DestroyNow();
        }

        internal virtual void DestroyNow()
        {
            destroyed = true;
        }

        /// <summary>
        /// Copies a GameObject with its components and child objects; the copy is live and named "(Clone)".
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject copy = Copy((GameObject)(Object)original);
            copy.name = original.name + "(Clone)";
            return (T)(Object)copy;
        }

        static GameObject Copy(GameObject original)
        {
            GameObject copy = new GameObject(original.name, true);
            copy.tag = original.tag;
            copy.active = original.active;
            copy.transform.position = original.transform.position;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component component in original.components)
            {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            foreach (Transform child in original.transform.children)
                Copy(child.gameObject).transform.SetParent(copy.transform);
            return copy;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// The objects in the scene, in order of creation. Prefab assets are not among them.
        /// </summary>
        internal static readonly List<GameObject> live = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        /// <summary>
        /// A new object is live (in the scene).
        /// </summary>
        public GameObject(string name = "GameObject") : this(name, true)
        {
        }

        internal GameObject(string name, bool isLive)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            if (isLive)
                live.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// The first component of type T or a subclass of it; null when there is none.
        /// </summary>
        public T GetComponent<T>()
        {
            foreach (Component component in components)
                if (component is T found)
                    return found;
            return default(T);
        }

        /// <summary>
        /// A live, active object of that name, or null.
        /// </summary>
        public static GameObject Find(string name)
        {
            return live.Find(o => o.name == name && o.activeInHierarchy);
        }

        /// <summary>
        /// A live, active object with that tag, or null.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return live.Find(o => o.tag == tag && o.activeInHierarchy);
        }

        /// <summary>
        /// Destroys the child objects too and leaves the parent and the scene.
        /// </summary>
        internal override void DestroyNow()
        {
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.DestroyNow();
            transform.SetParent(null);
            live.Remove(this);
            foreach (Component component in components)
                component.destroyed = true;
            transform.destroyed = true;
            destroyed = true;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// Removes the component from its object.
        /// </summary>
        internal override void DestroyNow()
        {
            gameObject.components.Remove(this);
            destroyed = true;
        }
    }

    /// <summary>
    /// Position and scale of an object, and its place in the hierarchy. Positions are world positions;
    /// a child does not move with its parent.
    /// </summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent { get; private set; }

        public void SetParent(Transform newParent)
        {
            if (parent is not null)
                parent.children.Remove(this);
            parent = newParent;
            if (newParent is not null)
                newParent.children.Add(this);
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// The direct child of that name, or null.
        /// </summary>
        public Transform Find(string name)
        {
            return children.Find(c => c.gameObject.name == name);
        }
    }

    /// <summary>
    /// The base of the scripts; the host calls their Awake, Start and Update (see Host).
    /// </summary>
    public class MonoBehaviour : Component
    {
    }
}
