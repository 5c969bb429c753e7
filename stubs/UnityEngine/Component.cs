// Stand-in for the Unity engine (not Unity itself): Component, Behaviour and MonoBehaviour, with the
// engine's messages (Awake, OnEnable, Start, Update, OnDisable, OnDestroy...) called by name.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject => owner;
        public Transform transform => owner?.transform;
        public string tag { get => owner.tag; set => owner.tag = value; }

        public T GetComponent<T>() => owner.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => owner.GetComponentsInChildren<T>();
        public T GetComponentInParent<T>() => owner.GetComponentInParent<T>();
        public T GetComponentInParent<T>(bool includeInactive) => owner.GetComponentInParent<T>(includeInactive);

        public void SendMessage(string methodName, object value) => owner.SendMessage(methodName, value);

        /// <summary>Destroy of the component alone.</summary>
        internal override void DestroyNow()
        {
            if (this is Transform)
            {
                Debug.LogError("Can't destroy Transform component of '" + name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead.");
                return;
            }
            DestroyNow(owner != null && owner.activeInHierarchy);
            owner?.components.Remove(this);
        }

        internal void DestroyNow(bool wasActive)
        {
            if (this is MonoBehaviour mb)
            {
                if (mb.enabledState)
                {
                    mb.enabledState = false;
                    Messages.Send(mb, "OnDisable");
                }
                if (mb.awoken) Messages.Send(mb, "OnDestroy");
                PlayerLoop.StopCoroutines(mb, null);
            }
            base.DestroyNow();
        }
    }

    public class Behaviour : Component
    {
        internal bool enabledField = true;

        public bool enabled
        {
            get => enabledField;
            set
            {
                if (enabledField == value) return;
                enabledField = value;
                if (owner != null) Lifecycle.Refresh(this);
            }
        }

        public bool isActiveAndEnabled => enabledField && owner != null && owner.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, enabledState, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (owner == null || !owner.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the the game object '{name}' is inactive!");
                return null;
            }
            return PlayerLoop.Start(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);

        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // A method name the class lacks leaves m null, so this stub throws a
            // NullReferenceException at Invoke, unlike Unity, which logs an error and starts no
            // coroutine.
            var routine = (IEnumerator)m.Invoke(this, value == null ? Array.Empty<object>() : new[] { value });
            var c = StartCoroutine(routine);
            if (c != null) c.methodName = methodName;
            return c;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null && routine.owner == this) PlayerLoop.Stop(routine);
        }

        public void StopCoroutine(IEnumerator routine) => PlayerLoop.StopCoroutines(this, c => c.root == routine);

        public void StopCoroutine(string methodName) => PlayerLoop.StopCoroutines(this, c => c.methodName == methodName);

        public void StopAllCoroutines() => PlayerLoop.StopCoroutines(this, null);

    }

    /// <summary>Brings a component, or a whole hierarchy, to the state its active flags ask for (Awake, OnEnable, OnDisable).</summary>
    internal static class Lifecycle
    {
        public static void Refresh(GameObject go)
        {
            foreach (var g in go.Hierarchy(true).ToList())
                foreach (var c in g.components.ToList()) Refresh(c);
        }

        public static void Refresh(Component c)
        {
            if (!(c is MonoBehaviour mb) || mb.destroyed || mb.owner == null) return;
            bool active = mb.owner.activeInHierarchy;
            if (active && !mb.awoken)
            {
                mb.awoken = true;
                PlayerLoop.Register(mb);
                Messages.Send(mb, "Awake");
                if (mb.destroyed || !mb.owner.activeInHierarchy) return;
            }
            bool want = active && mb.enabledField;
            if (want && !mb.enabledState)
            {
                mb.enabledState = true;
                Messages.Send(mb, "OnEnable");
            }
            else if (!want && mb.enabledState)
            {
                mb.enabledState = false;
                Messages.Send(mb, "OnDisable");
            }
            if (!active) PlayerLoop.StopCoroutines(mb, null);
        }
    }

    /// <summary>Calls an engine message on the most-derived class that declares it, private ones too.</summary>
    internal static class Messages
    {
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly ConcurrentDictionary<(Type, string, int), MethodInfo> cache = new ConcurrentDictionary<(Type, string, int), MethodInfo>();

        public static MethodInfo Find(Type type, string name, int argCount) => cache.GetOrAdd((type, name, argCount), key =>
        {
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(Object); t = t.BaseType)
            {
                var methods = t.GetMethods(Declared).Where(m => m.Name == name && !m.IsGenericMethodDefinition).ToList();
                if (methods.Count == 0) continue;
                return methods.FirstOrDefault(m => m.GetParameters().Length == argCount)
                    ?? methods.FirstOrDefault(m => m.GetParameters().Length == 0);
            }
            return null;
        });

        public static bool Has(object target, string name) => Find(target.GetType(), name, 0) != null;

        /// <summary>True when the target has the message. An exception in it is logged, as Unity does.</summary>
        public static bool Send(object target, string name, params object[] args)
        {
            var m = Find(target.GetType(), name, args.Length);
            if (m == null) return false;
            try
            {
                var result = m.Invoke(target, m.GetParameters().Length == 0 ? null : args);
                if (result is IEnumerator routine && target is MonoBehaviour mb) mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            return true;
        }
    }
}
