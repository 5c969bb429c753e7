using System;
using System.Collections;
using UnityEngine;

namespace Tests.InputAndMisc
{
    /// <summary>What the inspector does for this area's fields whose types the scripts keep internal.</summary>
    static class Inspector
    {
        /// <summary>Sets a Reference field's constant.</summary>
        public static void Constant(object owner, string field, object value) =>
            EngineHost.SetField(EngineHost.GetField(owner, field), "constantValue", value);

        /// <summary>Adds an element to a serialized list, filled as the inspector fills it; returns it.</summary>
        public static object AddElement(object owner, string field)
        {
            var list = (IList)EngineHost.GetField(owner, field);
            var type = list.GetType().GetGenericArguments()[0];
            var element = typeof(EngineHost).GetMethod(nameof(EngineHost.Create)).MakeGenericMethod(type).Invoke(null, null);
            list.Add(element);
            return element;
        }

        /// <summary>Sets an enum field by its number.</summary>
        public static void Enum(object owner, string field, int value) =>
            EngineHost.SetField(owner, field, System.Enum.ToObject(EngineHost.GetField(owner, field).GetType(), value));

        public static GameObject Child(GameObject parent, string name)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform);
            return go;
        }

        public static Type ScriptType(string fullName) => typeof(LANREVAN.ModularSetup.SystemBase).Assembly.GetType(fullName, true);
    }
}
