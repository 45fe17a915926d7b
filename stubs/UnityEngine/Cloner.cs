// Part of the engine stand-in: Instantiate's deep copy of a GameObject tree.
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class Cloner
    {
        internal static Object Instantiate(Object original, Vector3? position, bool hasPosition, Transform parent)
        {
            GameObject source = original is Component c ? c.gameObject : (GameObject)original;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, map);
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform)) Serialization.CopyFields(from, pair.Value, map);
            copy.name = source.name + "(Clone)";
            Register(copy);
            if (!(parent is null)) copy.transform.SetParent(parent, false);
            if (hasPosition) copy.transform.position = position.Value;
            // AwakeTree runs Awake alone, unlike Unity, which follows each enabled script's Awake
            // with OnEnable.
            Engine.AwakeTree(copy);
            return original is Component ? map[original] : copy;
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, false) { tag = source.tag };
            copy.SetActive(source.activeSelf);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.eulerAngles = source.transform.eulerAngles;
            foreach (var c in source.components)
            {
                if (c is Transform) continue;
                var component = (Component)System.Activator.CreateInstance(c.GetType(), true);
                component.go = copy;
                copy.components.Add(component);
                map[c] = component;
            }
            foreach (var child in source.transform.children)
            {
                var childCopy = CopyTree(child.gameObject, map);
                childCopy.transform.parentInternal = copy.transform;
                copy.transform.children.Add(childCopy.transform);
            }
            return copy;
        }

        static void Register(GameObject go)
        {
            go.inScene = true;
            Engine.all.Add(go);
            foreach (var child in go.transform.children) Register(child.gameObject);
        }
    }
}
