// Stand-in for the engine's JsonUtility (UnityEngine): JSON into the serialized fields of plain
// classes: public or [SerializeField] instance fields of numbers, bool, string, enums (as
// ints), the engine's vector/quaternion/color structs, [Serializable] classes and structs, and
// arrays or List<T> of those. Unknown JSON members are ignored; missing ones keep their values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));

        public static object FromJson(string json, Type type)
        {
            if (typeof(Object).IsAssignableFrom(type))
            {
                throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + "'; use FromJsonOverwrite.");
            }
            if (string.IsNullOrEmpty(json))
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            object target = Activator.CreateInstance(type, true);
            Fill(target, Root(json));
            return target;
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (objectToOverwrite == null)
            {
                throw new ArgumentNullException(nameof(objectToOverwrite));
            }
            if (!string.IsNullOrEmpty(json))
            {
                Fill(objectToOverwrite, Root(json));
            }
        }

        static JsonElement Root(string json)
        {
            try
            {
                using JsonDocument doc = JsonDocument.Parse(json);
                if (doc.RootElement.ValueKind != JsonValueKind.Object)
                {
                    throw new ArgumentException("JSON must represent an object type.");
                }
                return doc.RootElement.Clone();
            }
            catch (JsonException e)
            {
                throw new ArgumentException("JSON parse error: " + e.Message, e);
            }
        }

        /// <summary>Serialized fields, base classes first, stopping at the engine's own object types.</summary>
        static IEnumerable<FieldInfo> Fields(Type type)
        {
            var chain = new List<Type>();
            for (Type t = type; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
            {
                if (t.Assembly == typeof(Object).Assembly && typeof(Object).IsAssignableFrom(t))
                {
                    break;
                }
                chain.Insert(0, t);
            }
            return chain.SelectMany(t => t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                .Where(f => !f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Supported(f.FieldType));
        }

        static Type ElementType(Type t)
        {
            if (t.IsArray)
            {
                return t.GetArrayRank() == 1 ? t.GetElementType() : null;
            }
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
        }

        static bool Scalar(Type t) => t.IsPrimitive || t.IsEnum || t == typeof(string);

        static bool Supported(Type t)
        {
            if (Scalar(t))
            {
                return t != typeof(IntPtr) && t != typeof(UIntPtr);
            }
            if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
            {
                Type e = ElementType(t);
                return e != null && ElementType(e) == null && Supported(e);
            }
            // Fields that hold engine objects such as textures or components are never filled in
            // this stub, while the engine's JsonUtility records such references by their instance
            // IDs.
            if (typeof(Object).IsAssignableFrom(t) || Nullable.GetUnderlyingType(t) != null || t.IsAbstract || t.IsInterface || t.IsGenericTypeDefinition || t.IsPointer)
            {
                return false;
            }
            return (t.Attributes & TypeAttributes.Serializable) != 0 || (t.IsValueType && t.Namespace == "UnityEngine");
        }

        static void Fill(object target, JsonElement json)
        {
            foreach (FieldInfo f in Fields(target.GetType()))
            {
                if (json.TryGetProperty(f.Name, out JsonElement e) && Read(e, f.FieldType, f.GetValue(target), out object value))
                {
                    f.SetValue(target, value);
                }
            }
        }

        /// <summary>The value of JSON e as type t; false when the JSON kind does not fit, so the field keeps its value.</summary>
        static bool Read(JsonElement e, Type t, object existing, out object value)
        {
            value = null;
            switch (e.ValueKind)
            {
                case JsonValueKind.String when t == typeof(string):
                    value = e.GetString();
                    return true;
                case JsonValueKind.Null when !t.IsValueType:
                    return true;
                case JsonValueKind.True or JsonValueKind.False when t == typeof(bool):
                    value = e.GetBoolean();
                    return true;
                case JsonValueKind.Number when t.IsEnum:
                    value = Enum.ToObject(t, e.TryGetInt64(out long n) ? n : (long)e.GetDouble());
                    return true;
                case JsonValueKind.Number when t == typeof(float) || t == typeof(double):
                    value = Convert.ChangeType(e.GetDouble(), t);
                    return true;
                case JsonValueKind.Number when t.IsPrimitive && t != typeof(bool):
                    value = t == typeof(ulong) && e.TryGetUInt64(out ulong u) ? u
                        : Convert.ChangeType(e.TryGetInt64(out long l) ? l : (long)e.GetDouble(), t);
                    return true;
                case JsonValueKind.Array when ElementType(t) is Type et:
                    var items = new List<object>();
                    foreach (JsonElement item in e.EnumerateArray())
                    {
                        items.Add(Read(item, et, null, out object iv) ? iv : (et.IsValueType ? Activator.CreateInstance(et) : null));
                    }
                    if (t.IsArray)
                    {
                        Array array = Array.CreateInstance(et, items.Count);
                        for (int i = 0; i < items.Count; i++)
                        {
                            array.SetValue(items[i], i);
                        }
                        value = array;
                    }
                    else
                    {
                        var list = (IList)Activator.CreateInstance(t);
                        items.ForEach(item => list.Add(item));
                        value = list;
                    }
                    return true;
                case JsonValueKind.Object when !Scalar(t) && ElementType(t) == null:
                    value = existing ?? Activator.CreateInstance(t, true);
                    Fill(value, e);
                    return true;
                default:
                    return false;
            }
        }
    }
}
