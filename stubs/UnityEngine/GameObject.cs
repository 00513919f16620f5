// Stand-in for the Unity engine, which these machines lack: only what the game's scripts use.
// GameObject: components, activity, and the list of every object of the scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();

        // Set by the scene builder: the object is an asset, never updated or found; Instantiate
        // puts a live copy into the scene.
        public bool isPrefab;

        public Transform transform { get; internal set; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        internal bool isAsset { get { return isPrefab || (transform.parent != null && transform.parent.gameObject.isAsset); } }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            all.Add(this);
            foreach (Type type in components.Where(t => t != typeof(RectTransform)))
                AddComponent(type);
        }

        internal static IEnumerable<GameObject> Live() { return all.Where(g => !g.isAsset && g.activeInHierarchy).ToList(); }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy)
                Enable();
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(r.requiredComponent.IsInstanceOfType))
                    AddComponent(r.requiredComponent);
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            // A serialized field of a [Serializable] class type is never null, as in Unity.
            for (Type t = type; t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && f.FieldType.IsClass && f.FieldType.IsDefined(typeof(SerializableAttribute), false)
                        && !f.FieldType.IsArray && f.FieldType != typeof(string) && f.GetValue(c) == null)
                        f.SetValue(c, Activator.CreateInstance(f.FieldType, true));
            components.Add(c);
            if (c is MonoBehaviour b && activeInHierarchy && !isAsset && !SceneManager.loading)
                b.Enable();
            return c;
        }

        // Awake and OnEnable for an object that has become live and active, and its active children.
        internal void Enable()
        {
            if (!activeSelf || isAsset || destroyed || SceneManager.loading)
                return;
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
                b.Enable();
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.Enable();
        }

        // Calls a method by name on every script of the object, as Unity's messages do.
        internal void Send(string method, params object[] args)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
                b.Call(method, args);
        }
    }
}
