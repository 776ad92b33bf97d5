// Stand-in for the engine's player loop. The start calls Engine.Tick once a frame: Start, Update,
// coroutines, Invoke, LateUpdate, then the destroys that are due. An exception thrown by a script is
// logged and the frame goes on, as in the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> _roots = new List<GameObject>();
        static readonly List<MonoBehaviour> _behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        static readonly List<Tuple<MonoBehaviour, string, float>> _invokes = new List<Tuple<MonoBehaviour, string, float>>();
        static readonly List<Tuple<Object, float>> _destroys = new List<Tuple<Object, float>>();
        static readonly Dictionary<Tuple<Type, string>, MethodInfo> _methods = new Dictionary<Tuple<Type, string>, MethodInfo>();

        /// <summary>Makes an object that stands for a prefab asset: it is not in the scene and runs no life cycle.</summary>
        public static GameObject NewPrefab(string name)
        {
            var go = new GameObject(name, false);
            go._prefab = true;
            return go;
        }

        /// <summary>Empties the scene, as loading a new one would.</summary>
        public static void Reset()
        {
            foreach (GameObject root in _roots.ToArray()) DestroyNow(root);
            _roots.Clear();
            _behaviours.Clear();
            _coroutines.Clear();
            _invokes.Clear();
            _destroys.Clear();
            Input.SetTouches();
        }

        /// <summary>Runs one frame of deltaTime seconds.</summary>
        public static void Tick(float deltaTime)
        {
            // deltaTime is taken as given, with no upper limit, whereas the engine caps each
            // frame's deltaTime at Time.maximumDeltaTime, so one long tick here advances timers
            // and movement further than one long engine frame would.
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Time.frameCount++;
            foreach (MonoBehaviour b in _behaviours.ToArray())
            {
                if (b._started || !Live(b)) continue;
                b._started = true;
                IEnumerator routine = b.Call("Start") as IEnumerator;
                if (routine != null) StartCoroutine(b, routine);
            }
            foreach (MonoBehaviour b in _behaviours.ToArray())
            {
                if (b._started && Live(b)) b.Call("Update");
            }
            foreach (Coroutine c in _coroutines.ToArray())
            {
                // A coroutine is ended for good as soon as its owner is not Live, and Live also
                // checks _enabled, so disabling a script here stops its coroutines; in the engine
                // only deactivating the object or destroying the script does, and a disabled
                // script's coroutines keep running.
                if (c._done || !Live(c._owner)) { c._done = true; continue; }
                if (c._resumeTime > Time.time) continue;
                if (c._waitFor != null && !c._waitFor._done) continue;
                c._waitFor = null;
                c.Step();
            }
            _coroutines.RemoveAll(c => c._done);
            foreach (var inv in _invokes.ToArray())
            {
                if (inv.Item3 > Time.time) continue;
                _invokes.Remove(inv);
                if (Live(inv.Item1)) Run(FindMethod(inv.Item1.GetType(), inv.Item2), inv.Item1, null);
            }
            foreach (MonoBehaviour b in _behaviours.ToArray())
            {
                if (b._started && Live(b)) b.Call("LateUpdate");
            }
            foreach (var d in _destroys.ToArray())
            {
                if (d.Item2 > Time.time) continue;
                _destroys.Remove(d);
                DestroyNow(d.Item1);
            }
        }

        /// <summary>Sends OnApplicationPause to every live script, as the engine does when the player leaves or comes back.</summary>
        public static void ApplicationPause(bool pause)
        {
            foreach (MonoBehaviour b in _behaviours.ToArray())
            {
                MethodInfo m = FindMethod(b.GetType(), "OnApplicationPause");
                if (m != null && Live(b)) Run(m, b, new object[] { pause });
            }
        }

        /// <summary>Calls a script's method; an exception it throws is logged and the caller goes on.</summary>
        internal static object Run(MethodInfo m, object target, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        static bool Live(MonoBehaviour b) { return !b._destroyed && b._enabled && b.gameObject.activeInHierarchy; }

        internal static void AddRoot(GameObject go) { if (!go._prefab && !_roots.Contains(go)) _roots.Add(go); }
        internal static void RemoveRoot(GameObject go) { _roots.Remove(go); }
        internal static GameObject[] Roots() { return _roots.ToArray(); }
        internal static void Register(MonoBehaviour b) { _behaviours.Add(b); }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            var key = Tuple.Create(type, name);
            MethodInfo m;
            if (_methods.TryGetValue(key, out m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
            {
                foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (candidate.Name == name && candidate.GetParameters().Length <= 1) { m = candidate; break; }
                }
            }
            _methods[key] = m;
            return m;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine(owner, routine);
            if (c.Step()) _coroutines.Add(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in _coroutines) if (c._owner == (object)owner) c._done = true;
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay)
        {
            _invokes.Add(Tuple.Create(owner, method, Time.time + delay));
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            _invokes.RemoveAll(i => i.Item1 == (object)owner && (method == null || i.Item2 == method));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return _invokes.Exists(i => i.Item1 == (object)owner && i.Item2 == method);
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (obj is null) return;
            _destroys.Add(Tuple.Create(obj, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj._destroyed) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                go.Deactivating();
                foreach (Transform child in go.transform._children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go._components.ToArray()) DestroyComponent(c);
                if (go.transform._parent != null) go.transform._parent._children.Remove(go.transform);
                _roots.Remove(go);
                go._destroyed = true;
                return;
            }
            Component component = (Component)obj;
            if (component is MonoBehaviour && component.gameObject.activeInHierarchy) ((MonoBehaviour)component).Sleep();
            DestroyComponent(component);
            component.gameObject._components.Remove(component);
        }

        static void DestroyComponent(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null)
            {
                if (b._awake) b.Call("OnDestroy");
                _behaviours.Remove(b);
                CancelInvoke(b, null);
                StopCoroutines(b);
            }
            c._destroyed = true;
        }
    }
}
