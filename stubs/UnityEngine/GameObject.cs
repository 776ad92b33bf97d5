// Stand-in for the engine's GameObject, Component and Transform: the scene tree, components and messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject _gameObject;

        public GameObject gameObject { get { return _gameObject; } }
        public Transform transform { get { return _gameObject.transform; } }
        public override string name { get { return _gameObject.name; } set { _gameObject.name = value; } }
        public string tag { get { return _gameObject.tag; } set { _gameObject.tag = value; } }

        public Component GetComponent(Type type) { return _gameObject.GetComponent(type); }
        public T GetComponent<T>() where T : Component { return _gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() where T : Component { return _gameObject.GetComponentInChildren<T>(); }
        public void SendMessage(string methodName) { _gameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { _gameObject.SendMessage(methodName, value); }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal bool _activeSelf = true;
        internal bool _prefab;
        private readonly Transform _transform;

        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            _transform = new Transform();
            _transform._gameObject = this;
            _components.Add(_transform);
            if (inScene) Engine.AddRoot(this);
        }

        public Transform transform { get { return _transform; } }
        public bool activeSelf { get { return _activeSelf; } }
        public bool activeInHierarchy
        {
            get { return !_destroyed && InScene && _activeSelf && (_transform._parent == null || _transform._parent.gameObject.activeInHierarchy); }
        }

        internal bool InScene
        {
            get { Transform t = _transform; while (t._parent != null) t = t._parent; return !t.gameObject._prefab; }
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value) return;
            if (!value) Deactivating();
            _activeSelf = value;
            if (value) Activated();
        }

        internal void Activated()
        {
            if (!activeInHierarchy) return;
            foreach (Component c in _components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null) b.Wake();
            }
            foreach (Transform child in _transform._children.ToArray()) child.gameObject.Activated();
        }

        internal void Deactivating()
        {
            if (!activeInHierarchy) return;
            foreach (Transform child in _transform._children.ToArray()) child.gameObject.Deactivating();
            foreach (Component c in _components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null) b.Sleep();
            }
        }

        public Component AddComponent(Type type)
        {
            Component c = AttachComponent(type);
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null && activeInHierarchy) b.Wake();
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        internal Component AttachComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c._gameObject = this;
            _components.Add(c);
            return c;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in _components)
            {
                if (!c._destroyed && type.IsInstanceOfType(c)) return c;
            }
            return null;
        }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public T GetComponentInChildren<T>() where T : Component
        {
            // Neither this object nor its children are checked for being active, so a component on
            // an inactive child is returned; the engine's GetComponentInChildren without
            // includeInactive skips inactive objects.
            T own = GetComponent<T>();
            if (own != null) return own;
            foreach (Transform child in _transform._children)
            {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return null;
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, false); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, true); }

        void SendMessage(string methodName, object value, bool hasValue)
        {
            if (!activeInHierarchy) return;
            bool received = false;
            foreach (Component c in _components.ToArray())
            {
                if (!(c is MonoBehaviour) || c._destroyed) continue;
                MethodInfo m = Engine.FindMethod(c.GetType(), methodName);
                if (m == null) continue;
                received = true;
                var ps = m.GetParameters();
                Engine.Run(m, c, ps.Length == 0 ? null : new object[] { hasValue || ps[0].HasDefaultValue == false ? value : ps[0].DefaultValue });
            }
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
        }

        /// <summary>Finds an active scene object by name, or by a path such as "Root/Child".</summary>
        public static GameObject Find(string name)
        {
            // Slashes at the ends are trimmed, so "/Name" is searched like "Name" at any depth,
            // while the engine treats a leading slash as naming a root object only.
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject root in Engine.Roots())
            {
                if (!root.activeInHierarchy) continue;
                GameObject found = parts.Length > 1
                    ? (root.name == parts[0] ? FindPath(root, parts, 1) : null)
                    : FindByName(root, parts[0]);
                if (found != null) return found;
            }
            return null;
        }

        static GameObject FindPath(GameObject go, string[] parts, int index)
        {
            if (index == parts.Length) return go;
            Transform child = go.transform.Find(parts[index]);
            return child != null && child.gameObject.activeInHierarchy ? FindPath(child.gameObject, parts, index + 1) : null;
        }

        static GameObject FindByName(GameObject go, string name)
        {
            if (!go.activeInHierarchy) return null;
            if (go.name == name) return go;
            foreach (Transform child in go.transform._children)
            {
                GameObject found = FindByName(child.gameObject, name);
                if (found != null) return found;
            }
            return null;
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform _parent;
        internal readonly List<Transform> _children = new List<Transform>();
        internal Vector3 _localPosition;
        internal Vector3 _localScale = Vector3.one;
        internal Quaternion _localRotation = Quaternion.identity;

        internal Transform() { }

        public Transform parent
        {
            get { return _parent; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform newParent) { SetParent(newParent, true); }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            bool wasActive = gameObject.activeInHierarchy;
            if (_parent != null) _parent._children.Remove(this);
            else Engine.RemoveRoot(gameObject);
            _parent = newParent;
            if (_parent != null) _parent._children.Add(this);
            else Engine.AddRoot(gameObject);
            if (worldPositionStays)
            {
                position = pos;
                Vector3 ps = _parent == null ? Vector3.one : _parent.lossyScale;
                _localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
                rotation = rot;
            }
            // Only the change to active is handled: when the new parent is inactive, a script that
            // was active leaves the active hierarchy without the Sleep that Deactivating would
            // give it, whereas the engine calls OnDisable in that case.
            if (!wasActive && gameObject.activeInHierarchy) gameObject.Activated();
        }

        static float Div(float a, float b) { return b == 0 ? a : a / b; }

        public Transform root { get { return _parent == null ? this : _parent.root; } }
        public int childCount { get { return _children.Count; } }
        public Transform GetChild(int index) { return _children[index]; }
        public IEnumerator GetEnumerator() { return _children.ToArray().GetEnumerator(); }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in t._children)
                {
                    if (child.name == part) { next = child; break; }
                }
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        public Vector3 localPosition { get { return _localPosition; } set { _localPosition = value; } }
        public Vector3 localScale { get { return _localScale; } set { _localScale = value; } }
        public Quaternion localRotation { get { return _localRotation; } set { _localRotation = value; } }
        public Vector3 localEulerAngles { get { return _localRotation.eulerAngles; } set { _localRotation = Quaternion.Euler(value); } }
        public Vector3 lossyScale { get { return _parent == null ? _localScale : Vector3.Scale(_parent.lossyScale, _localScale); } }

        /// <summary>World position: the parent's world position plus its world scale times the local position (rotation is left out).</summary>
        public Vector3 position
        {
            get { return _parent == null ? _localPosition : _parent.position + Vector3.Scale(_parent.lossyScale, _localPosition); }
            set
            {
                if (_parent == null) { _localPosition = value; return; }
                Vector3 d = value - _parent.position, s = _parent.lossyScale;
                _localPosition = new Vector3(Div(d.x, s.x), Div(d.y, s.y), Div(d.z, s.z));
            }
        }

        public Quaternion rotation
        {
            get { return _parent == null ? _localRotation : _parent.rotation * _localRotation; }
            set
            {
                Quaternion p = _parent == null ? Quaternion.identity : _parent.rotation;
                _localRotation = new Quaternion(-p.x, -p.y, -p.z, p.w) * value;
            }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

        public void Rotate(Vector3 axis, float angle) { _localRotation = _localRotation * Quaternion.AngleAxis(angle, axis); }
        public void Rotate(Vector3 eulers) { _localRotation = _localRotation * Quaternion.Euler(eulers); }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
        /// <summary>
        /// The offset is added to localPosition as it stands, in the parent's space and unrotated;
        /// the engine's Translate(Vector3) moves along the object's own axes (Space.Self), so the
        /// two differ once the object or its parents are rotated or scaled.
        /// </summary>
        public void Translate(Vector3 d) { _localPosition = _localPosition + d; }
    }
}
