// Stand-in for the engine's Behaviour and MonoBehaviour: the life cycle (Awake, OnEnable, Start, Update,
// OnDisable, OnDestroy), coroutines and Invoke, driven by Engine.Tick.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Behaviour : Component
    {
        [SerializeField] internal bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                MonoBehaviour b = this as MonoBehaviour;
                if (b == null || !b._awake || !gameObject.activeInHierarchy) return;
                if (value) b.Call("OnEnable"); else b.Call("OnDisable");
            }
        }

        public bool isActiveAndEnabled { get { return _enabled && gameObject.activeInHierarchy; } }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float _seconds;
        public WaitForSeconds(float seconds) { _seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour _owner;
        internal readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        internal float _resumeTime;
        internal Coroutine _waitFor;
        internal bool _done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { _owner = owner; _stack.Push(routine); }

        /// <summary>Runs the routine up to its next yield; false once it has finished.</summary>
        internal bool Step()
        {
            while (_stack.Count > 0)
            {
                IEnumerator top = _stack.Peek();
                try { if (!top.MoveNext()) { _stack.Pop(); continue; } }
                catch (Exception e) { Debug.LogException(e); break; }
                object y = top.Current;
                if (y is WaitForSeconds) _resumeTime = Time.time + ((WaitForSeconds)y)._seconds;
                else if (y is Coroutine) _waitFor = (Coroutine)y;
                else if (y is IEnumerator) { _stack.Push((IEnumerator)y); continue; }
                return true;
            }
            _done = true;
            return false;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool _awake;
        internal bool _started;

        internal void Wake()
        {
            if (!_awake)
            {
                _awake = true;
                Engine.Register(this);
                Call("Awake");
            }
            if (_enabled && gameObject.activeInHierarchy) Call("OnEnable");
        }

        internal void Sleep()
        {
            if (_awake && _enabled) Call("OnDisable");
            Engine.StopCoroutines(this);
        }

        internal object Call(string method)
        {
            MethodInfo m = Engine.FindMethod(GetType(), method);
            return m == null || m.GetParameters().Length != 0 ? null : Engine.Run(m, this, null);
        }

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)Engine.FindMethod(GetType(), methodName).Invoke(this, null));
        }

        public void StopCoroutine(Coroutine routine) { if (routine != null) routine._done = true; }
        public void StopAllCoroutines() { Engine.StopCoroutines(this); }

        public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time); }
        public void CancelInvoke() { Engine.CancelInvoke(this, null); }
        public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
        public bool IsInvoking(string methodName) { return Engine.IsInvoking(this, methodName); }

        public static void print(object message) { Debug.Log(message); }
    }
}
