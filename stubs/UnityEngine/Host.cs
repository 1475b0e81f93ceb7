// Stand-in for what the Unity engine does as the game's host: the scene's objects, the frame loop
// and the project's settings and assets. Not part of Unity's API: its public members are the
// host-facing calls that example/ and the tests make.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>
        /// One frame is a fixed 1/60 s.
        /// </summary>
        public const float FrameTime = 1f / 60f;

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<Component> Components = new List<Component>();
        internal static readonly List<Object> ToDestroy = new List<Object>();
        internal static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
        internal static readonly string[] LayerNames = new string[32];
        internal static readonly Dictionary<string, Object> Assets = new Dictionary<string, Object>();
        internal static int LevelToLoad = -1;

        private static readonly Dictionary<int, Action> _levels = new Dictionary<int, Action>();
        private static readonly Dictionary<(Type, string), MethodInfo> _messages = new Dictionary<(Type, string), MethodInfo>();

        public static void SetKey(KeyCode key, bool down)
        {
            if (down)
                Keys.Add(key);
            else
                Keys.Remove(key);
        }

        public static void SetLayerName(int layer, string name)
        {
            LayerNames[layer] = name;
        }

        /// <summary>
        /// Hands in an asset for Resources.Load. A GameObject handed in leaves the scene: it is a
        /// prefab that Instantiate copies.
        /// </summary>
        public static void AddAsset(string name, Object asset)
        {
            asset.name = name;
            if (asset is GameObject prefab)
                Unlist(prefab);
            Assets[name] = asset;
        }

        /// <summary>
        /// The builder that Application.LoadLevel runs for that level.
        /// </summary>
        public static void RegisterLevel(int index, Action builder)
        {
            _levels[index] = builder;
        }

        /// <summary>
        /// Start before a script's first Update, then Update on every active script in the order the
        /// scripts were created; destroys and a level load are carried out at the end.
        /// </summary>
        public static void RunFrame()
        {
            // Start runs just before the same script's first Update, so one script's Start can
            // come after another script's Update in the same frame; Unity runs every pending Start
            // before any Update of the frame.
            foreach (Component component in Components.ToArray())
            {
                MonoBehaviour script = component as MonoBehaviour;
                if (script == null || !script.enabled || !script.gameObject.activeInHierarchy)
                    continue;
                if (!script._started)
                {
                    script._started = true;
                    Send(script, "Start");
                }
                Send(script, "Update");
            }

            foreach (Object obj in ToDestroy.ToArray())
                DestroyNow(obj);
            ToDestroy.Clear();

            if (LevelToLoad >= 0)
            {
                int level = LevelToLoad;
                LevelToLoad = -1;
                foreach (GameObject go in Objects.ToArray())
                {
                    if (go.transform.parent == null && !go._kept)
                        DestroyNow(go);
                }
                Application.loadedLevel = level;
                _levels[level]();
            }
        }

        /// <summary>
        /// Empties the scene, kept objects too, and releases every key: a fresh start for the
        /// host. Settings, assets and level builders stay.
        /// </summary>
        public static void Clear()
        {
            foreach (GameObject go in Objects.ToArray())
            {
                if (go.transform.parent == null)
                    DestroyNow(go);
            }
            ToDestroy.Clear();
            Keys.Clear();
            LevelToLoad = -1;
            Time.timeScale = 1f;
        }

        internal static void AwakeTree(GameObject go)
        {
            if (!go.activeInHierarchy)
                return;
            foreach (Component component in go._components.ToArray())
            {
                MonoBehaviour script = component as MonoBehaviour;
                if (script != null && !script._awoken)
                {
                    script._awoken = true;
                    Send(script, "Awake");
                }
            }
            foreach (Transform child in go.transform._children.ToArray())
                AwakeTree(child.gameObject);
        }

        /// <summary>
        /// Copies the tree and its components' fields; references into the original tree point at
        /// the copies. Awake runs once the whole copy is made.
        /// </summary>
        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            Dictionary<object, object> copies = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(original, copies);
            foreach (KeyValuePair<object, object> pair in copies)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                    CopyFields(pair.Key, pair.Value, copies);
            }
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            AwakeTree(copy);
            return copy;
        }

        private static GameObject CopyTree(GameObject original, Dictionary<object, object> copies)
        {
            GameObject copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy.layer = original.layer;
            copy.isStatic = original.isStatic;
            copy._active = original._active;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (Component component in original._components)
            {
                if (component is Transform)
                    continue;
                Component made = (Component)Activator.CreateInstance(component.GetType());
                copy.Attach(made);
                copies[component] = made;
            }
            foreach (Transform child in original.transform._children)
                CopyTree(child.gameObject, copies).transform.SetParent(copy.transform);
            return copy;
        }

        private static void CopyFields(object from, object to, Dictionary<object, object> copies)
        {
            // Every instance field is copied, private and unserialized ones included, and lists
            // and arrays are shared with the original rather than duplicated. Unity's Instantiate
            // copies only serialized fields and gives the clone its own copies of them.
            for (Type type = from.GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(from);
                    object copy;
                    if (value != null && copies.TryGetValue(value, out copy))
                        value = copy;
                    field.SetValue(to, value);
                }
            }
        }

        private static void DestroyNow(Object obj)
        {
            // No OnDestroy is sent to the destroyed scripts, unlike Unity.
            if (obj._destroyed)
                return;
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component component = (Component)obj;
                component._destroyed = true;
                component.gameObject._components.Remove(component);
                Components.Remove(component);
                return;
            }
            foreach (Transform child in go.transform._children.ToArray())
                DestroyNow(child.gameObject);
            Unlist(go);
            go.transform.SetParent(null);
            go._destroyed = true;
            foreach (Component component in go._components)
                component._destroyed = true;
        }

        private static void Unlist(GameObject go)
        {
            Objects.Remove(go);
            foreach (Component component in go._components)
                Components.Remove(component);
            foreach (Transform child in go.transform._children)
                Unlist(child.gameObject);
        }

        private static void Send(MonoBehaviour script, string message)
        {
            Type type = script.GetType();
            MethodInfo method;
            if (!_messages.TryGetValue((type, message), out method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                _messages[(type, message)] = method;
            }
            // An exception from a message leaves RunFrame and stops the rest of the frame, unlike
            // Unity, which logs an exception from Start or Update and goes on with the other
            // scripts.
            if (method != null)
                method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
