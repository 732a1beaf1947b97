// Stand-in for the Unity engine's UnityEngine.Events: UnityEvent and UnityAction, holding the listeners
// added at run time and calling them in order, after the persistent calls a prefab gives (a target object
// and a method name, with an object argument when one is given, as a button's On Click list in the inspector;
// a copy of the prefab calls its own copy).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

    /// <summary>A prefab's call: the method of that name on the target, or on a component of the target's object.</summary>
    [Serializable]
    public class PersistentCall
    {
        [SerializeField] internal Object m_Target;
        [SerializeField] internal string m_MethodName;
        /// <summary>The object the call passes, when the inspector gives one (a list row's own item, a tab's button).</summary>
        [SerializeField] internal Object m_ObjectArgument;

        internal void Invoke()
        {
            GameObject go = m_Target as GameObject ?? (m_Target as Component)?.gameObject;
            IEnumerable<object> candidates = new object[] { m_Target }.Concat(go != null ? go.GetComponents<Component>() : new Component[0]);
            foreach (object target in candidates)
            {
                MethodInfo method = target?.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == m_MethodName && m.GetParameters().Length == (m_ObjectArgument != null ? 1 : 0));
                if (method == null) continue;
                object[] args = m_ObjectArgument != null ? new[] { Argument(method.GetParameters()[0].ParameterType) } : null;
                try { method.Invoke(target, args); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
                return;
            }
            Debug.LogWarning("No method " + m_MethodName + " on " + (go != null ? go.name : "a missing object"));
        }

        /// <summary>The argument as the method takes it: the object, or its object's component of that type.</summary>
        private object Argument(Type type)
        {
            if (type.IsInstanceOfType(m_ObjectArgument)) return m_ObjectArgument;
            GameObject go = m_ObjectArgument as GameObject ?? (m_ObjectArgument as Component)?.gameObject;
            return go != null && typeof(Component).IsAssignableFrom(type) ? go.GetComponent(type) : null;
        }
    }

    [Serializable]
    public abstract class UnityEventBase
    {
        private readonly List<Delegate> _listeners = new List<Delegate>();
        [SerializeField] private List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();

        protected void Add(Delegate d) { if (d != null) _listeners.Add(d); }
        protected void Remove(Delegate d) { int i = _listeners.LastIndexOf(d); if (i >= 0) _listeners.RemoveAt(i); }
        public void RemoveAllListeners() { _listeners.Clear(); }
        public int GetPersistentEventCount() { return m_PersistentCalls.Count; }
        internal int ListenerCount { get { return _listeners.Count; } }

        protected void Call(params object[] args)
        {
            foreach (PersistentCall call in m_PersistentCalls.ToArray()) call.Invoke();
            foreach (Delegate d in _listeners.ToArray())
            {
                try { d.DynamicInvoke(args); }
                catch (System.Reflection.TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            }
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { Add(call); }
        public void RemoveListener(UnityAction call) { Remove(call); }
        public void Invoke() { Call(); }
    }

    [Serializable]
    public abstract class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { Add(call); }
        public void RemoveListener(UnityAction<T0> call) { Remove(call); }
        public void Invoke(T0 arg0) { Call(arg0); }
    }

    [Serializable]
    public abstract class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) { Add(call); }
        public void RemoveListener(UnityAction<T0, T1> call) { Remove(call); }
        public void Invoke(T0 arg0, T1 arg1) { Call(arg0, arg1); }
    }
}
