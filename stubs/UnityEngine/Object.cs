// Stand-in for the engine's UnityEngine.Object: names, Instantiate (a deep clone of a game object) and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    public class Object
    {
        internal bool _destroyed;
        private string _name = "";

        public virtual string name { get { return _name; } set { _name = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a._destroyed;
            bool bNull = b is null || b._destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !(o is null) && !o._destroyed; }
        public override bool Equals(object o) { return o is Object ? this == (Object)o : (o == null && _destroyed); }
        public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }
        /// <summary>
        /// This gives the short type name, as in "Cube (GameObject)". Unity's Object.ToString gives
        /// the full type name, as in "Cube (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object copy = Clone(original);
            Transform t = copy is GameObject ? ((GameObject)copy).transform : ((Component)copy).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }

        public static void Destroy(Object obj) { Engine.Destroy(obj, 0); }
        public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }
        public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }
        /// <summary>
        /// The body is empty, so it does nothing with the object. Unity marks the object so that it
        /// survives scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj) { }

        static Object Clone(Object original)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original is GameObject ? (GameObject)original : ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
            }
            Engine.AddRoot(copy);
            copy.Activated();
            return original is GameObject ? (Object)copy : map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, false);
            copy._activeSelf = source._activeSelf;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform._localPosition = source.transform._localPosition;
            copy.transform._localScale = source.transform._localScale;
            copy.transform._localRotation = source.transform._localRotation;
            foreach (Component c in source._components)
            {
                if (c is Transform) continue;
                map[c] = copy.AttachComponent(c.GetType());
                if (c is Behaviour) ((Behaviour)map[c])._enabled = ((Behaviour)c)._enabled;
            }
            foreach (Transform child in source.transform._children)
            {
                GameObject childCopy = CloneTree(child.gameObject, map);
                childCopy.transform._parent = copy.transform;
                copy.transform._children.Add(childCopy.transform);
            }
            return copy;
        }

        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
            {
                CopyDeclaredFields(t, from, to, map);
            }
            for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                if (t.Assembly == typeof(Object).Assembly) CopyDeclaredFields(t, from, to, map);
            }
        }

        static void CopyDeclaredFields(Type t, Object from, Object to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                bool serialized = (f.IsPublic && !f.IsNotSerialized) || f.IsDefined(typeof(SerializeField), false);
                if (!serialized || f.IsInitOnly) continue;
                f.SetValue(to, Remap(f.GetValue(from), map));
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            if (!(o is null) && map.TryGetValue(o, out Object mapped)) return mapped;
            Array array = value as Array;
            if (array != null && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            // Other reference values are returned as they are, so the original and the clone share
            // the same instance. This covers int arrays, lists and class fields. Unity's
            // Instantiate serializes such fields, and the clone gets its own copies.
            return value;
        }
    }
}
