// Stand-in for the Unity engine (not Unity itself): ScriptableObject assets. CreateInstance fills the
// serialized fields as Unity's serializer does, then sends Awake and OnEnable; Destroy sends OnDisable
// and OnDestroy.
using System;
using System.Linq;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        public static ScriptableObject CreateInstance(Type type)
        {
            if (type.IsAbstract || !typeof(ScriptableObject).IsAssignableFrom(type))
            {
                Debug.LogError($"Instance of {type.Name} couldn't be created because it is abstract or not a ScriptableObject.");
                return null;
            }
            var so = (ScriptableObject)SerializedFields.New(type);
            Created(so);
            return so;
        }

        public static ScriptableObject CreateInstance(string className) =>
            CreateInstance(AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes()).First(t => t.Name == className));

        internal static void Created(ScriptableObject so)
        {
            SerializedFields.Fill(so);
            Messages.Send(so, "Awake");
            Messages.Send(so, "OnEnable");
        }

        internal override void DestroyNow()
        {
            Messages.Send(this, "OnDisable");
            Messages.Send(this, "OnDestroy");
            base.DestroyNow();
        }

    }
}
