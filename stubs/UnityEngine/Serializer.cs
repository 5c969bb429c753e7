// Stand-in for the Unity engine (not Unity itself): what Unity's serializer does to objects. It names
// the serialized fields, gives a null serialized field the value Unity gives it, and deep-copies
// serialized state for Instantiate.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class SerializedFields
    {
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        /// <summary>
        /// Filling stops after seven levels of nesting in this stub, while Unity's serializer
        /// allows ten levels.
        /// </summary>
        const int MaxDepth = 7;
        static readonly ConcurrentDictionary<Type, FieldInfo[]> cache = new ConcurrentDictionary<Type, FieldInfo[]>();

        /// <summary>Serialized fields of a type, base classes' first, private inherited ones included.</summary>
        public static FieldInfo[] Of(Type type) => cache.GetOrAdd(type, t =>
        {
            var chain = new List<Type>();
            for (var c = t; c != null && c != typeof(object) && c != typeof(Object) && c != typeof(Component) && c != typeof(ValueType); c = c.BaseType) chain.Insert(0, c);
            return chain.SelectMany(c => c.GetFields(Declared)).Where(IsSerialized).ToArray();
        });

        /// <summary>
        /// Compiler-generated backing fields are always excluded here, so an auto-property marked
        /// with field: SerializeField is not serialized, unlike Unity, which serializes it; fields
        /// marked only SerializeReference are also skipped here, though Unity serializes them.
        /// </summary>
        static bool IsSerialized(FieldInfo f) =>
            !f.IsInitOnly && !f.IsLiteral && (f.Attributes & FieldAttributes.NotSerialized) == 0 && !f.IsDefined(typeof(CompilerGeneratedAttribute))
            && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && IsSerializableType(f.FieldType);

        public static bool IsSerializableType(Type t)
        {
            if (t.IsArray) return t.GetArrayRank() == 1 && IsElementType(t.GetElementType());
            if (IsList(t)) return IsElementType(t.GetGenericArguments()[0]);
            return IsElementType(t);
        }

        static bool IsElementType(Type t) =>
            t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
            || (t.Assembly == typeof(Object).Assembly && t.IsValueType) || IsSerializableClass(t)
            || (t.IsValueType && (t.Attributes & TypeAttributes.Serializable) != 0 && !t.IsPrimitive && t.Namespace?.StartsWith("System") != true);

        public static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

        public static bool IsSerializableClass(Type t) =>
            t.IsClass && !t.IsAbstract && (t.Attributes & TypeAttributes.Serializable) != 0 && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t)
            && t != typeof(string) && !t.IsArray && !t.ContainsGenericParameters && t.Namespace?.StartsWith("System") != true;

        public static object New(Type t) => Activator.CreateInstance(t, true);

        /// <summary>Gives each null serialized field what Unity's serializer gives it.</summary>
        public static void Fill(object target, int depth = 0)
        {
            if (target == null || depth > MaxDepth) return;
            foreach (var f in Of(target.GetType()))
            {
                var v = f.GetValue(target);
                var filled = FillValue(v, f.FieldType, depth);
                if (!ReferenceEquals(filled, v) || f.FieldType.IsValueType) f.SetValue(target, filled);
            }
        }

        static object FillValue(object v, Type t, int depth)
        {
            if (v == null)
            {
                if (t == typeof(string)) return "";
                if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
                if (IsList(t)) return New(t);
                if (!IsSerializableClass(t) || depth >= MaxDepth || t.GetConstructor(Type.EmptyTypes) == null
                    && t.GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
                v = New(t);
                Fill(v, depth + 1);
                return v;
            }
            if (v is IList list && (t.IsArray || IsList(t)))
            {
                var elem = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                if (IsSerializableClass(elem) || elem == typeof(string))
                    for (int i = 0; i < list.Count; i++) list[i] = FillValue(list[i], elem, depth + 1);
                return v;
            }
            if (IsSerializableClass(t) || (t.IsValueType && !t.IsPrimitive && !t.IsEnum && t.Assembly != typeof(Object).Assembly)) Fill(v, depth + 1);
            return v;
        }

        /// <summary>Deep copy of a serialized value; references to objects in <paramref name="map"/> point at their clones.</summary>
        public static object Copy(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map != null && map.TryGetValue(o, out var clone) ? clone : o;
                case string _: return v;
            }
            var t = v.GetType();
            if (t.IsPrimitive || t.IsEnum) return v;
            if (v is Array a)
            {
                var copy = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(Copy(a.GetValue(i), map), i);
                return copy;
            }
            if (IsList(t))
            {
                var copy = (IList)New(t);
                foreach (var item in (IList)v) copy.Add(Copy(item, map));
                return copy;
            }
            if (IsSerializableClass(t) || t.IsValueType)
            {
                var copy = t.IsValueType ? v : New(t);
                CopyFields(v, copy, map);
                return copy;
            }
            return v;
        }

        public static void CopyFields(object source, object target, Dictionary<Object, Object> map)
        {
            foreach (var f in Of(source.GetType())) f.SetValue(target, Copy(f.GetValue(source), map));
        }
    }

    /// <summary>Instantiate: clones an asset (a ScriptableObject or a Material), or a GameObject with its whole hierarchy.</summary>
    internal static class Cloner
    {
        public static Object Instantiate(Object original, Transform parent, bool worldPositionStays, Vector3? position, Quaternion? rotation)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is ScriptableObject so)
            {
                var copy = (ScriptableObject)SerializedFields.New(so.GetType());
                SerializedFields.CopyFields(so, copy, null);
                copy.name = so.name + "(Clone)";
                ScriptableObject.Created(copy);
                return copy;
            }
            if (original is Material material) return new Material(material) { name = material.name + "(Clone)" };
            // Any Object that is neither a ScriptableObject nor a Material is treated as a
            // GameObject or Component, so a mesh or texture throws an invalid cast here, while
            // Unity can instantiate those assets.
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var clone = CloneStructure(source, map);
            clone.name = source.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component c && !(c is Transform)) SerializedFields.CopyFields(c, pair.Value, map);
            foreach (var pair in map)
                if (pair.Value is Component c && !(c is Transform)) SerializedFields.Fill(c);

            Transform t = clone.transform, src = source.transform;
            if (parent != null)
            {
                t.SetParent(parent, false);
                if (worldPositionStays) { t.position = src.position; t.rotation = src.rotation; }
            }
            else
            {
                t.localPosition = src.position;
                t.localRotation = src.rotation;
                t.localScale = src.lossyScale;
            }
            if (position.HasValue) t.position = position.Value;
            if (rotation.HasValue) t.rotation = rotation.Value;

            Lifecycle.Refresh(clone);
            return map[original];
        }

        static GameObject CloneStructure(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name);
            go.layer = source.layer;
            go.tag = source.tag;
            go.activeSelfField = source.activeSelf;
            map[source] = go;
            map[source.transform] = go.transform;
            var st = source.transform;
            go.transform.SetLocal(st.localPosition, st.localRotation, st.localScale);
            foreach (var c in source.components)
            {
                if (c is Transform) continue;
                var copy = (Component)SerializedFields.New(c.GetType());
                go.Attach(copy);
                if (c is Behaviour b) ((Behaviour)copy).enabledField = b.enabledField;
                map[c] = copy;
            }
            foreach (Transform child in st.children.ToList())
            {
                var childClone = CloneStructure(child.gameObject, map);
                childClone.transform.SetParentRaw(go.transform);
            }
            return go;
        }
    }
}
