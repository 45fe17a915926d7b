// Part of the engine stand-in: builds a .prefab file's GameObject tree (JSON) without running any Awake.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    internal static class PrefabLoader
    {
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        internal static GameObject Load(string json)
        {
            var refs = new List<Action<GameObject>>();
            bool was = Engine.loadingAsset;
            Engine.loadingAsset = true;
            try
            {
                using (var doc = JsonDocument.Parse(json))
                {
                    var root = Build(doc.RootElement, null, refs);
                    foreach (var resolve in refs) resolve(root);
                    return root;
                }
            }
            finally
            {
                Engine.loadingAsset = was;
            }
        }

        static GameObject Build(JsonElement node, Transform parent, List<Action<GameObject>> refs)
        {
            var go = new GameObject(node.GetProperty("name").GetString(), false);
            if (node.TryGetProperty("tag", out var tag)) go.tag = tag.GetString();
            if (node.TryGetProperty("active", out var active)) go.SetActive(active.GetBoolean());
            if (node.TryGetProperty("position", out var position)) go.transform.localPosition = Vector(position);
            if (node.TryGetProperty("scale", out var scale)) go.transform.localScale = Vector(scale);
            if (!(parent is null))
            {
                go.transform.parentInternal = parent;
                parent.children.Add(go.transform);
            }
            if (node.TryGetProperty("components", out var components))
                foreach (var entry in components.EnumerateObject())
                {
                    var component = go.AddComponent(FindType(entry.Name));
                    foreach (var member in entry.Value.EnumerateObject())
                    {
                        var value = member.Value.Clone();
                        if (value.ValueKind == JsonValueKind.Object) refs.Add(root => Set(component, member.Name, value, root));
                        else Set(component, member.Name, value, null);
                    }
                }
            if (node.TryGetProperty("children", out var children))
                foreach (var child in children.EnumerateArray()) Build(child, go.transform, refs);
            return go;
        }

        static Type FindType(string name)
        {
            if (!types.TryGetValue(name, out var type))
                types[name] = type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
                    .FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t))
                    ?? throw new ArgumentException("No component class named " + name);
            return type;
        }

        static void Set(object target, string name, JsonElement value, GameObject root)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var field = t.GetField(name, flags | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    field.SetValue(target, Convert(value, field.FieldType, root));
                    return;
                }
                var property = t.GetProperty(name, flags | BindingFlags.DeclaredOnly);
                if (property != null && property.CanWrite)
                {
                    property.SetValue(target, Convert(value, property.PropertyType, root));
                    return;
                }
            }
            throw new ArgumentException(target.GetType().Name + " has no member " + name);
        }

        static object Convert(JsonElement value, Type type, GameObject root)
        {
            switch (value.ValueKind)
            {
                case JsonValueKind.Number: return System.Convert.ChangeType(value.GetDouble(), type);
                case JsonValueKind.True:
                case JsonValueKind.False: return value.GetBoolean();
                case JsonValueKind.String: return type.IsEnum ? Enum.Parse(type, value.GetString()) : value.GetString();
                case JsonValueKind.Array: return Vector(value);
            }
            if (value.TryGetProperty("asset", out var asset)) return Resources.Load(asset.GetString(), type);
            string path = value.GetProperty("ref").GetString();
            var found = path == "" ? root.transform : root.transform.Find(path);
            if (type == typeof(GameObject)) return found.gameObject;
            return type == typeof(Transform) ? found : found.gameObject.GetComponent(type);
        }

        static Vector3 Vector(JsonElement array)
        {
            var v = array.EnumerateArray().Select(e => e.GetSingle()).ToArray();
            return new Vector3(v[0], v[1], v[2]);
        }
    }
}
