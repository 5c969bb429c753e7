// Stand-in for the Unity engine (not Unity itself): JsonUtility, handed on to Newtonsoft.Json with
// Unity's rules: the serialized fields only (public or [SerializeField], inherited private ones too),
// [Serializable] nested classes and lists, UnityEngine.Object references written as {"instanceID":N}
// and resolved back within the same run, unknown keys ignored and missing keys leaving the value.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class JsonUtility
    {
        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new UnityContractResolver(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            MissingMemberHandling = MissingMemberHandling.Ignore,
        };

        public static string ToJson(object obj) =>
            obj == null ? "" : JsonConvert.SerializeObject(obj, Formatting.None, settings);

        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));

        public static object FromJson(string json, Type type)
        {
            if (typeof(Object).IsAssignableFrom(type))
                throw new ArgumentException($"Cannot deserialize JSON to new instances of type '{type.Name}.'");
            if (string.IsNullOrEmpty(json)) return type.IsValueType ? Activator.CreateInstance(type) : null;
            var result = SerializedFields.New(type);
            JsonConvert.PopulateObject(json, result, settings);
            SerializedFields.Fill(result);
            return result;
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (objectToOverwrite == null) throw new ArgumentNullException(nameof(objectToOverwrite));
            if (string.IsNullOrEmpty(json)) return;
            JsonConvert.PopulateObject(json, objectToOverwrite, settings);
        }

        sealed class UnityContractResolver : DefaultContractResolver
        {
            static readonly ObjectReferenceConverter objectReference = new ObjectReferenceConverter();

            protected override List<MemberInfo> GetSerializableMembers(Type objectType) =>
                SerializedFields.Of(objectType).GroupBy(f => f.Name).Select(g => (MemberInfo)g.Last()).ToList();

            protected override JsonContract CreateContract(Type objectType)
            {
                // A serializable class is written as an object, whatever interfaces it has.
                if (!objectType.IsPrimitive && objectType != typeof(string) && !objectType.IsArray && !SerializedFields.IsList(objectType)
                    && (SerializedFields.IsSerializableClass(objectType) || typeof(Object).IsAssignableFrom(objectType) || objectType.IsValueType && !objectType.IsEnum && objectType.Namespace?.StartsWith("System") != true))
                {
                    var contract = CreateObjectContract(objectType);
                    if (!objectType.IsValueType && !objectType.IsAbstract) contract.DefaultCreator = () => SerializedFields.New(objectType);
                    return contract;
                }
                return base.CreateContract(objectType);
            }

            protected override JsonObjectContract CreateObjectContract(Type objectType)
            {
                var contract = base.CreateObjectContract(objectType);
                contract.MemberSerialization = MemberSerialization.Fields;
                return contract;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);
                property.Readable = property.Writable = true;
                var type = ((FieldInfo)member).FieldType;
                var element = type.IsArray ? type.GetElementType() : SerializedFields.IsList(type) ? type.GetGenericArguments()[0] : null;
                if (typeof(Object).IsAssignableFrom(type)) property.Converter = objectReference;
                else if (element != null && typeof(Object).IsAssignableFrom(element)) property.ItemConverter = objectReference;
                return property;
            }
        }

        /// <summary>A reference to a UnityEngine.Object, as {"instanceID":N}.</summary>
        sealed class ObjectReferenceConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType) => typeof(Object).IsAssignableFrom(objectType);

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                writer.WriteStartObject();
                writer.WritePropertyName("instanceID");
                writer.WriteValue(value is Object o && o ? o.GetInstanceID() : 0);
                writer.WriteEndObject();
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                if (reader.TokenType == JsonToken.Null) return null;
                var id = (int?)JObject.Load(reader)["instanceID"] ?? 0;
                return Object.live.TryGetValue(id, out var o) && !o.destroyed && objectType.IsInstanceOfType(o) ? o : null;
            }
        }
    }
}
