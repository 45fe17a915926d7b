// Stand-in for Unity's Resources: loads from Resources/ beside the running assembly; the same path gives the same object.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        /// <summary>The asset at that path as the type asked for, or null where nothing is there.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            string full = Path.Combine(AppContext.BaseDirectory, "Resources", path.Replace('\\', '/'));
            string dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return null;
            string file = Directory.GetFiles(dir, Path.GetFileName(full) + ".*").OrderBy(f => f).FirstOrDefault();
            if (file == null) return null;
            if (!cache.TryGetValue(file, out var asset))
            {
                asset = Read(file, systemTypeInstance);
                if (asset is null) return null;
                asset.name = Path.GetFileNameWithoutExtension(file);
                cache[file] = asset;
            }
            if (asset is GameObject go && typeof(Component).IsAssignableFrom(systemTypeInstance)) return go.GetComponent(systemTypeInstance);
            return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }

        static Object Read(string file, Type type)
        {
            switch (Path.GetExtension(file))
            {
                case ".prefab": return PrefabLoader.Load(File.ReadAllText(file));
                case ".json":
                case ".txt": return new TextAsset(File.ReadAllText(file));
                // The image file's contents are never read in this stub.
                case ".png": return new Sprite();
                case ".wav": return new AudioClip(File.ReadAllBytes(file));
                case ".asset":
                    // Loading an .asset with the Object type gives null here, unlike Unity, which
                    // returns the asset; nothing is cached then, so a later typed load still
                    // works.
                    if (!typeof(ScriptableObject).IsAssignableFrom(type)) return null;
                    var so = ScriptableObject.CreateInstance(type);
                    JsonUtility.FromJsonOverwrite(File.ReadAllText(file), so);
                    return so;
            }
            return null;
        }
    }
}
