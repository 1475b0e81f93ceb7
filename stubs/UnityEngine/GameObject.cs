// Stand-in for the Unity engine's GameObject: only the members the game calls.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal bool _active = true;
        internal bool _kept;

        public string tag = "Untagged";
        public int layer;
        public bool isStatic;

        public GameObject(string name)
        {
            this.name = name;
            Host.Objects.Add(this);
            transform = new Transform();
            Attach(transform);
        }

        public Transform transform { get; private set; }
        public bool activeSelf { get { return _active; } }

        public bool activeInHierarchy
        {
            get { return _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Components that have not run Awake yet run it when their object first becomes active.
        /// </summary>
        public void SetActive(bool value)
        {
            _active = value;
            Host.AwakeTree(this);
        }

        /// <summary>
        /// Awake runs at once when the object is active.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            Host.AwakeTree(this);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in _components)
            {
                if (component is T found)
                    return found;
            }
            return default(T);
        }

        /// <summary>
        /// This object first, then its children depth first.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T[] found = GetComponentsInChildren<T>();
            return found.Length > 0 ? found[0] : default(T);
        }

        /// <summary>
        /// Components on inactive objects are collected too, unlike Unity, whose
        /// GetComponentsInChildren and GetComponentInChildren skip them unless asked to include
        /// inactive ones.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            Collect(this, found);
            return found.ToArray();
        }

        /// <summary>
        /// A tag that is not defined gives null here, unlike Unity, which throws; tags are plain
        /// strings and no list of defined tags is kept.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in Host.Objects)
            {
                if (go.tag == tag && go.activeInHierarchy)
                    return go;
            }
            return null;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            _components.Add(component);
            Host.Components.Add(component);
        }

        private static void Collect<T>(GameObject go, List<T> found)
        {
            foreach (Component component in go._components)
            {
                if (component is T match)
                    found.Add(match);
            }
            foreach (Transform child in go.transform._children)
                Collect(child.gameObject, found);
        }
    }
}
