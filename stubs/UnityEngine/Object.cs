// Stand-in for the Unity engine, which these machines lack: only what the game's scripts use.
// Object: names, copies of GameObjects, destruction and the lookup of live objects.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        private string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // A destroyed object compares equal to null, as in Unity.
        public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b) { return a ? ReferenceEquals(a, b) : !b; }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static GameObject Instantiate(GameObject original) { return Instantiate(original, null); }

        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            GameObject copy = Copy(original, parent);
            copy.Enable();
            return copy;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Copy(original, null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.Enable();
            return copy;
        }

        // A live copy of the tree; references that point inside the original tree point at the copies.
        private static GameObject Copy(GameObject original, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, map);
            copy.name = original.name + "(Clone)";
            foreach (Component c in map.Values.OfType<Component>())
                for (Type t = c.GetType(); t != null; t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object mapped))
                            f.SetValue(c, mapped);
            copy.transform.SetParent(parent, false);
            return copy;
        }

        private static GameObject CopyTree(GameObject original, Dictionary<Object, Object> map)
        {
            // The copy is memberwise, so lists and arrays held by components stay shared with the
            // original and fields Unity would not serialize are copied as well, whereas Unity's
            // Instantiate duplicates the serialized data only.
            var copy = (GameObject)original.MemberwiseClone();
            map[original] = copy;
            copy.isPrefab = false;
            copy.components = new List<Component>();
            foreach (Component c in original.components)
            {
                var cc = (Component)c.MemberwiseClone();
                cc.Fresh();
                map[c] = cc;
                copy.components.Add(cc);
            }
            copy.transform = (Transform)map[original.transform];
            copy.transform.parentTransform = null;
            foreach (Transform child in original.transform.children)
                CopyTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            GameObject.all.Add(copy);
            return copy;
        }

        /// <summary>
        /// Takes effect at once and sends no OnDisable or OnDestroy, unlike Unity, which destroys
        /// at the end of the frame and sends those messages.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject g)
            {
                foreach (Transform child in g.transform.children.ToArray())
                    Destroy(child.gameObject);
                foreach (Component c in g.components)
                    c.destroyed = true;
                g.transform.SetParent(null, false);
                GameObject.all.Remove(g);
            }
            else if (obj is Component c)
                c.gameObject.components.Remove(c);
            obj.destroyed = true;
        }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.Live().SelectMany(g => g.components).OfType<T>().ToArray();
        }
    }
}
