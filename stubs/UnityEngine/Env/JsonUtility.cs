// Stand-in for UnityEngine's JsonUtility (Unity engine): Unity's field rules, handed on to Newtonsoft.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class JsonUtility
    {
        static readonly JsonSerializerSettings s_Settings = new JsonSerializerSettings
        {
            ContractResolver = new UnityFieldResolver(),
            ObjectCreationHandling = ObjectCreationHandling.Replace, // a JSON list replaces an initialised one
            ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
            NullValueHandling = NullValueHandling.Ignore, // a JSON null keeps the field's value
        };

        public static string ToJson(object obj, bool prettyPrint = false)
        {
            if (obj == null) return "";
            return JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, s_Settings);
        }

        public static T FromJson<T>(string json)
        {
            var obj = FromJson(json, typeof(T));
            return obj == null ? default(T) : (T)obj;
        }

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            // Newtonsoft here also reads a top-level JSON array into a list or array type, where
            // Unity's FromJson throws an ArgumentException because the JSON must be an object.
            try { return JsonConvert.DeserializeObject(json, type, s_Settings); }
            catch (JsonException e) { throw new ArgumentException("JSON parse error: " + e.Message, e); }
        }

        // Fields Unity serializes: instance, not readonly, public or [SerializeField], not [NonSerialized], of a serializable type;
        // base classes first, up to the engine's own classes.
        internal static List<FieldInfo> Fields(Type type)
        {
            var chain = new List<Type>();
            for (var t = type; t != null && t != typeof(object) && !(t.IsClass && IsEngineType(t)); t = t.BaseType) chain.Insert(0, t);
            var fields = new List<FieldInfo>();
            var names = new HashSet<string>();
            foreach (var t in chain)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly && !f.IsNotSerialized
                        && IsSerializable(f.FieldType) && names.Add(f.Name))
                        fields.Add(f);
            return fields;
        }

        static bool IsEngineType(Type t) => t.Namespace != null && t.Namespace.StartsWith("UnityEngine");

        static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

        static bool IsSerializable(Type t)
        {
            if (t.IsArray) return t.GetArrayRank() == 1 && IsElement(t.GetElementType());
            return IsList(t) ? IsElement(t.GetGenericArguments()[0]) : IsElement(t);
        }

        static bool IsElement(Type t) => t.IsPrimitive || t.IsEnum || t == typeof(string) || IsCustom(t);

        // A [Serializable] class or struct of the game's (no BCL collections, no dictionaries), or an engine struct (Vector3, Color...).
        static bool IsCustom(Type t)
        {
            if (t.IsAbstract || t.IsInterface || t.IsArray || (t.Namespace ?? "").StartsWith("System")) return false;
            var marked = t.IsDefined(typeof(SerializableAttribute), false);
            return t.IsValueType ? marked || IsEngineType(t) : marked && !IsEngineType(t);
        }

        internal static bool IsNestedClass(Type t) => t.IsClass && t != typeof(string) && !t.IsArray && !IsList(t);

        internal static object Create(Type t)
        {
            return t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true)
                : FormatterServices.GetUninitializedObject(t);
        }

        // Unity never leaves a nested serializable class field null after reading (depth-limited like Unity's).
        internal static void FillNested(object obj, int depth)
        {
            if (depth >= 10) return;
            foreach (var f in Fields(obj.GetType()))
            {
                if (!IsNestedClass(f.FieldType) || f.GetValue(obj) != null) continue;
                var value = Create(f.FieldType);
                f.SetValue(obj, value);
                FillNested(value, depth + 1);
            }
        }

        sealed class UnityFieldResolver : DefaultContractResolver
        {
            public UnityFieldResolver() { IgnoreSerializableInterface = true; }

            // A [Serializable] game class that is also a collection (a serializable dictionary) is still an object of its fields.
            protected override JsonContract CreateContract(Type objectType) =>
                IsCustom(objectType) && typeof(IEnumerable).IsAssignableFrom(objectType) ? CreateObjectContract(objectType) : base.CreateContract(objectType);

            protected override JsonObjectContract CreateObjectContract(Type objectType)
            {
                var contract = base.CreateObjectContract(objectType);
                if (contract.DefaultCreator == null && !objectType.IsAbstract && !objectType.IsInterface)
                    contract.DefaultCreator = () => Create(objectType);
                if (typeof(ISerializationCallbackReceiver).IsAssignableFrom(objectType))
                    contract.OnSerializingCallbacks.Add((obj, context) => ((ISerializationCallbackReceiver)obj).OnBeforeSerialize());
                contract.OnDeserializedCallbacks.Add((obj, context) =>
                {
                    FillNested(obj, 0);
                    (obj as ISerializationCallbackReceiver)?.OnAfterDeserialize();
                });
                return contract;
            }

            protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
            {
                var properties = new List<JsonProperty>();
                foreach (var field in Fields(type))
                {
                    var property = CreateProperty(field, memberSerialization);
                    property.Readable = property.Writable = true;
                    property.Ignored = false;
                    property.ValueProvider = new BlankForNull(property.ValueProvider, field.FieldType);
                    properties.Add(property);
                }
                return properties;
            }
        }

        // Writing: a null string is "", a null list/array [], a null nested class {} (as Unity writes them).
        sealed class BlankForNull : IValueProvider
        {
            readonly IValueProvider m_Inner;
            readonly Type m_Type;

            public BlankForNull(IValueProvider inner, Type type) { m_Inner = inner; m_Type = type; }

            public object GetValue(object target)
            {
                var value = m_Inner.GetValue(target);
                if (value != null) return value;
                if (m_Type == typeof(string)) return "";
                return IsNestedClass(m_Type) ? new Empty() : (object)Array.Empty<object>();
            }

            public void SetValue(object target, object value) { m_Inner.SetValue(target, value); }
        }

        sealed class Empty { }
    }
}
