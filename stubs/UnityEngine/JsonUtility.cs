// Stand-in for Unity's JsonUtility over System.Text.Json: serialized fields, enums as numbers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    public static class JsonUtility
    {
        public static string ToJson(object obj) { return ToJson(obj, false); }

        public static string ToJson(object obj, bool prettyPrint)
        {
            return Write(obj).ToJsonString(new JsonSerializerOptions(JsonSerializerOptions.Default) { WriteIndented = prettyPrint });
        }

        public static T FromJson<T>(string json)
        {
            // A ScriptableObject type gets a new instance here, unlike Unity, whose FromJson
            // throws for ScriptableObject and MonoBehaviour types and leaves them to
            // FromJsonOverwrite.
            object obj = typeof(ScriptableObject).IsAssignableFrom(typeof(T))
                ? ScriptableObject.CreateInstance(typeof(T)) : Activator.CreateInstance(typeof(T), true);
            FromJsonOverwrite(json, obj);
            return (T)obj;
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            Read(JsonNode.Parse(json).AsObject(), objectToOverwrite);
        }

        static JsonObject Write(object obj)
        {
            (obj as ISerializationCallbackReceiver)?.OnBeforeSerialize();
            var json = new JsonObject();
            foreach (var f in Serialization.Fields(obj.GetType()))
                if (!typeof(Object).IsAssignableFrom(f.FieldType)) json[f.Name] = Value(f.GetValue(obj), f.FieldType);
            return json;
        }

        static JsonNode Value(object value, Type type)
        {
            if (type == typeof(string)) return JsonValue.Create((string)value ?? "");
            if (value == null) return null;
            if (type.IsEnum) return JsonValue.Create(System.Convert.ToInt64(value));
            if (value is Vector3 v) return new JsonObject { ["x"] = v.x, ["y"] = v.y, ["z"] = v.z };
            if (type.IsPrimitive) return JsonValue.Create(value);
            if (value is IList list)
            {
                var array = new JsonArray();
                var itemType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                foreach (var item in list) array.Add(Value(item, itemType));
                return array;
            }
            return Write(value);
        }

        static void Read(JsonObject json, object target)
        {
            foreach (var f in Serialization.Fields(target.GetType()))
                if (json.TryGetPropertyValue(f.Name, out var node) && node != null) f.SetValue(target, Convert(node, f.FieldType, f.GetValue(target)));
            (target as ISerializationCallbackReceiver)?.OnAfterDeserialize();
        }

        static object Convert(JsonNode node, Type type, object existing)
        {
            if (type == typeof(string)) return node.GetValue<string>();
            if (type.IsEnum) return Enum.ToObject(type, node.GetValue<long>());
            if (type == typeof(bool)) return node.GetValue<bool>();
            if (type.IsPrimitive) return System.Convert.ChangeType(node.GetValue<double>(), type);
            if (type == typeof(Vector3)) return new Vector3((float)node["x"], (float)node["y"], (float)node["z"]);
            if (node is JsonArray array)
            {
                var itemType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(itemType));
                foreach (var item in array) list.Add(Convert(item, itemType, null));
                if (!type.IsArray) return list;
                var result = Array.CreateInstance(itemType, list.Count);
                list.CopyTo(result, 0);
                return result;
            }
            var obj = existing ?? Activator.CreateInstance(type, true);
            Read(node.AsObject(), obj);
            return obj;
        }
    }
}
