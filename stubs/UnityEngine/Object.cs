// Stand-in for the Unity engine (not Unity itself): UnityEngine.Object, with unique instance ids,
// Unity's null semantics for destroyed objects, deferred Destroy and Instantiate.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [Flags]
    public enum HideFlags
    {
        None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8,
        DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61
    }

    public class Object
    {
        static int nextInstanceId;
        internal static readonly Dictionary<int, Object> live = new Dictionary<int, Object>();

        readonly int instanceId;
        string objectName = "";
        internal bool destroyed;
        internal bool destroyQueued;

        public Object()
        {
            instanceId = ++nextInstanceId;
            live[instanceId] = this;
        }

        /// <summary>
        /// Still works after the object is destroyed; Unity throws when the name of a destroyed
        /// object is read or set.
        /// </summary>
        public string name
        {
            get => this is Component c && c.owner != null ? c.owner.name : objectName;
            set { if (this is Component c && c.owner != null) c.owner.name = value; else objectName = value ?? ""; }
        }

        public HideFlags hideFlags { get; set; }

        public int GetInstanceID() => instanceId;

        public override string ToString() => $"{name} ({GetType().FullName})";

        public override int GetHashCode() => instanceId;

        public override bool Equals(object other) => (other == null || other is Object) && Compare(this, other as Object);

        static bool Alive(Object o) => !(o is null) && !o.destroyed;

        static bool Compare(Object a, Object b)
        {
            if (a is null && b is null) return true;
            if (b is null) return !Alive(a);
            if (a is null) return !Alive(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator ==(Object a, Object b) => Compare(a, b);
        public static bool operator !=(Object a, Object b) => !Compare(a, b);
        public static implicit operator bool(Object o) => Alive(o);

        // ---- Destroy ----

        public static void Destroy(Object obj) => Destroy(obj, 0f);

        public static void Destroy(Object obj, float t)
        {
            if (!Alive(obj)) return;
            PlayerLoop.QueueDestroy(obj, t);
        }

        internal virtual void DestroyNow()
        {
            destroyed = true;
            live.Remove(instanceId);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.dontDestroyOnLoad = true;
        }

        // ---- Find ----

        internal static IEnumerable<Object> Live() => live.Values.Where(o => !o.destroyed).ToList();

        static bool IsActiveForFind(Object o) =>
            !(o is Component c) || c.gameObject.activeInHierarchy;

        /// <summary>
        /// Sorted by instance id, so results come in creation order; Unity promises no order.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object =>
            Live().OfType<T>().Where(IsActiveForFind).OrderBy(o => o.instanceId).ToArray();

        // ---- Instantiate ----

        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Instantiate(original, null, false, null, null);

        public static T Instantiate<T>(T original, Transform parent) where T : Object =>
            (T)Cloner.Instantiate(original, parent, false, null, null);

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object =>
            (T)Cloner.Instantiate(original, parent, worldPositionStays, null, null);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            (T)Cloner.Instantiate(original, null, false, position, rotation);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object =>
            (T)Cloner.Instantiate(original, parent, false, position, rotation);

        public static Object Instantiate(Object original) => Cloner.Instantiate(original, null, false, null, null);

        public static Object Instantiate(Object original, Transform parent) => Cloner.Instantiate(original, parent, false, null, null);

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
            Cloner.Instantiate(original, null, false, position, rotation);
    }
}

namespace UnityEngine
{
    /// <summary>Thrown on use of an object reference field that was never assigned in the inspector.</summary>
    public class UnassignedReferenceException : SystemException
    {
        public UnassignedReferenceException(string message) : base(message) { }
    }

    /// <summary>Thrown on use of an object that was destroyed.</summary>
    public class MissingReferenceException : SystemException
    {
        public MissingReferenceException(string message) : base(message) { }
    }
}
