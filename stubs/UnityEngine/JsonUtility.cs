// Stand-in for part of the Unity engine (headless): JsonUtility with Unity's serialization rules
// (public and [SerializeField] fields of [Serializable] types, lists and arrays, nested classes, enums
// as ints, engine objects as {"instanceID":n}; no properties, no dictionaries). The text is written
// and read with System.Text.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>Unity's rules of what is serialized, shared by JsonUtility, Instantiate and Engine.ApplySceneValues.</summary>
    internal static class Serialization
    {
        /// <summary>
        /// Serialization decides which types and fields count, and JsonUtility uses it in both
        /// directions. ToJson walks those fields recursively into a Utf8JsonWriter, writing a
        /// default instance in place of a null nested object. Past depth 10 it writes only an empty
        /// object. FromJson creates an instance, parses the text into a JsonDocument and fills
        /// matching fields, reusing nested objects already present. A field whose JSON value has
        /// the wrong kind or does not convert keeps its current value. Engine object references are
        /// written as instance IDs but never read back.
        /// </summary>
        internal static bool IsSystemType(Type t)
        {
            string ns = t.Namespace ?? "";
            return t.Assembly == typeof(object).Assembly || ns == "System" || ns.StartsWith("System.") || ns.StartsWith("Microsoft.");
        }

        internal static bool IsEngineType(Type t)
        {
            string ns = t.Namespace ?? "";
            return t.Assembly == typeof(Object).Assembly && (ns == "UnityEngine" || ns.StartsWith("UnityEngine."));
        }

        /// <summary>A [Serializable] class of the game's (not an engine object, delegate or System type).</summary>
        internal static bool IsPlainSerializableClass(Type t)
        {
            return t.IsClass && !t.IsArray && HasSerializable(t) && !typeof(Object).IsAssignableFrom(t)
                && !typeof(Delegate).IsAssignableFrom(t) && !IsSystemType(t);
        }

        internal static bool IsSerializableStruct(Type t)
        {
            return t.IsValueType && !t.IsPrimitive && !t.IsEnum && HasSerializable(t) && !IsSystemType(t);
        }

        /// <summary>[Serializable] on the type itself (what Type.IsSerializable reads for classes and structs).</summary>
        static bool HasSerializable(Type t)
        {
            return t.IsDefined(typeof(SerializableAttribute), false);
        }

        internal static bool IsListType(Type t, out Type element)
        {
            element = null;
            if (t.IsArray && t.GetArrayRank() == 1) element = t.GetElementType();
            else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) element = t.GetGenericArguments()[0];
            return element != null;
        }

        internal static bool IsSerializableType(Type t)
        {
            Type e;
            if (IsListType(t, out e))
            {
                Type inner;
                return !IsListType(e, out inner) && IsSerializableType(e);
            }
            return IsLeafType(t) || typeof(Object).IsAssignableFrom(t) || IsPlainSerializableClass(t) || IsSerializableStruct(t);
        }

        internal static bool IsLeafType(Type t)
        {
            return (t.IsPrimitive && t != typeof(IntPtr) && t != typeof(UIntPtr)) || t.IsEnum || t == typeof(string);
        }

        /// <summary>Public or [SerializeField]; not static, const, readonly or [NonSerialized].</summary>
        internal static bool IsSerializedField(FieldInfo f)
        {
            if (f.IsStatic || f.IsLiteral || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
        }

        /// <summary>The serialized fields of type t and its bases (bases first), stopping at the engine's own classes.</summary>
        internal static List<FieldInfo> SerializedFields(Type type)
        {
            List<Type> chain = new List<Type>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                if (t != type && IsEngineType(t)) break;
                if (t == typeof(MonoBehaviour) || t == typeof(Behaviour) || t == typeof(Component) || t == typeof(Object)) break;
                chain.Insert(0, t);
            }
            List<FieldInfo> result = new List<FieldInfo>();
            foreach (Type t in chain)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (IsSerializedField(f) && IsSerializableType(f.FieldType)) result.Add(f);
                }
            }
            return result;
        }

        internal static object NewInstance(Type t)
        {
            try { return Activator.CreateInstance(t, true); }
            catch (MissingMethodException) { return System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t); }
        }
    }

    public static class JsonUtility
    {
        const int MaxDepth = 10;

        public static string ToJson(object obj) { return ToJson(obj, false); }

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            using (MemoryStream ms = new MemoryStream())
            {
                using (Utf8JsonWriter w = new Utf8JsonWriter(ms, new JsonWriterOptions { Indented = prettyPrint, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
                {
                    Type t = obj.GetType();
                    if (Serialization.IsLeafType(t)) { w.WriteStartObject(); w.WriteEndObject(); }
                    else WriteObject(w, obj, t, 0);
                }
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        static void WriteObject(Utf8JsonWriter w, object obj, Type t, int depth)
        {
            w.WriteStartObject();
            if (depth <= MaxDepth)
            {
                foreach (FieldInfo f in Serialization.SerializedFields(t))
                {
                    w.WritePropertyName(f.Name);
                    WriteValue(w, f.GetValue(obj), f.FieldType, depth + 1);
                }
            }
            w.WriteEndObject();
        }

        static void WriteValue(Utf8JsonWriter w, object v, Type t, int depth)
        {
            Type element;
            if (t == typeof(string)) { w.WriteStringValue((string)v ?? ""); return; }
            if (t == typeof(bool)) { w.WriteBooleanValue((bool)v); return; }
            if (t.IsEnum) { w.WriteNumberValue(Convert.ToInt64(v)); return; }
            if (t == typeof(float)) { float f = (float)v; w.WriteNumberValue(float.IsFinite(f) ? f : 0f); return; }
            if (t == typeof(double)) { double d = (double)v; w.WriteNumberValue(double.IsFinite(d) ? d : 0.0); return; }
            if (t == typeof(ulong)) { w.WriteNumberValue((ulong)v); return; }
            if (t == typeof(char)) { w.WriteNumberValue((int)(char)v); return; }
            if (t.IsPrimitive) { w.WriteNumberValue(Convert.ToInt64(v)); return; }
            if (typeof(Object).IsAssignableFrom(t))
            {
                Object o = v as Object;
                w.WriteStartObject();
                w.WriteNumber("instanceID", Object.IsNull(o) ? 0 : o.GetInstanceID());
                w.WriteEndObject();
                return;
            }
            if (Serialization.IsListType(t, out element))
            {
                w.WriteStartArray();
                if (v != null) foreach (object e in (IEnumerable)v) WriteValue(w, e, element, depth);
                w.WriteEndArray();
                return;
            }
            if (v == null) v = Serialization.NewInstance(t);
            WriteObject(w, v, t, depth);
        }

        public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }

        public static object FromJson(string json, Type type)
        {
            if (type == null) throw new ArgumentNullException("type");
            if (typeof(Object).IsAssignableFrom(type)) throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
            if (string.IsNullOrWhiteSpace(json)) return null;
            object obj = Serialization.NewInstance(type);
            Overwrite(json, obj);
            return obj;
        }

        static void Overwrite(string json, object obj)
        {
            JsonDocument doc;
            try { doc = JsonDocument.Parse(json); }
            catch (JsonException e) { throw new ArgumentException("JSON parse error: " + e.Message, e); }
            using (doc) ReadInto(doc.RootElement, obj, obj.GetType(), 0);
        }

        static void ReadInto(JsonElement e, object target, Type t, int depth)
        {
            if (e.ValueKind != JsonValueKind.Object || depth > MaxDepth) return;
            foreach (FieldInfo f in Serialization.SerializedFields(t))
            {
                JsonElement v;
                if (!e.TryGetProperty(f.Name, out v)) continue;
                bool ok;
                object nv = ReadValue(v, f.FieldType, f.GetValue(target), depth + 1, out ok);
                if (ok) f.SetValue(target, nv);
            }
        }

        static object ReadValue(JsonElement v, Type t, object current, int depth, out bool ok)
        {
            ok = true;
            Type element;
            try
            {
                if (t == typeof(string))
                {
                    if (v.ValueKind == JsonValueKind.String) return v.GetString();
                    if (v.ValueKind == JsonValueKind.Null) return "";
                }
                else if (t == typeof(bool))
                {
                    if (v.ValueKind == JsonValueKind.True) return true;
                    if (v.ValueKind == JsonValueKind.False) return false;
                }
                else if (t.IsEnum)
                {
                    if (v.ValueKind == JsonValueKind.Number) return Enum.ToObject(t, ReadLong(v));
                    object parsed;
                    if (v.ValueKind == JsonValueKind.String && Enum.TryParse(t, v.GetString(), out parsed)) return parsed;
                }
                else if (t == typeof(float)) { if (v.ValueKind == JsonValueKind.Number) return (float)v.GetDouble(); }
                else if (t == typeof(double)) { if (v.ValueKind == JsonValueKind.Number) return v.GetDouble(); }
                else if (t == typeof(ulong)) { if (v.ValueKind == JsonValueKind.Number) return v.GetUInt64(); }
                else if (t == typeof(char)) { if (v.ValueKind == JsonValueKind.Number) return (char)ReadLong(v); }
                else if (t.IsPrimitive) { if (v.ValueKind == JsonValueKind.Number) return Convert.ChangeType(ReadLong(v), t); }
                else if (typeof(Object).IsAssignableFrom(t)) { }
                else if (Serialization.IsListType(t, out element))
                {
                    if (v.ValueKind == JsonValueKind.Array)
                    {
                        List<object> items = new List<object>();
                        foreach (JsonElement item in v.EnumerateArray())
                        {
                            bool iok;
                            object iv = ReadValue(item, element, null, depth, out iok);
                            items.Add(iok ? iv : (element.IsValueType ? Activator.CreateInstance(element) : null));
                        }
                        if (t.IsArray)
                        {
                            Array a = Array.CreateInstance(element, items.Count);
                            for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
                            return a;
                        }
                        IList l = (IList)Activator.CreateInstance(t);
                        foreach (object o in items) l.Add(o);
                        return l;
                    }
                }
                else if (v.ValueKind == JsonValueKind.Object)
                {
                    object inst = current ?? Serialization.NewInstance(t);
                    ReadInto(v, inst, t, depth);
                    return inst;
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidOperationException || ex is OverflowException || ex is InvalidCastException)
            {
            }
            ok = false;
            return null;
        }

        static long ReadLong(JsonElement v)
        {
            long l;
            if (v.TryGetInt64(out l)) return l;
            return (long)v.GetDouble();
        }
    }
}
