// Stand-in for Unity's Transform: a parent's position plus localPosition; parents' rotation and scale are ignored.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentInternal;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Vector3 eulerAngles { get; set; }

        public Vector3 position
        {
            get { return parentInternal is null ? localPosition : parentInternal.position + localPosition; }
            set { localPosition = parentInternal is null ? value : value - parentInternal.position; }
        }

        public Transform parent { get { return parentInternal; } set { SetParent(value); } }

        public int childCount { get { return children.Count; } }

        public void SetParent(Transform newParent) { SetParent(newParent, true); }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 world = position;
            bool was = gameObject.activeInHierarchy;
            if (!(parentInternal is null)) parentInternal.children.Remove(this);
            parentInternal = newParent is null || newParent.destroyed ? null : newParent;
            if (!(parentInternal is null)) parentInternal.children.Add(this);
            if (worldPositionStays) position = world;
            if (!was && gameObject.activeInHierarchy) Engine.AwakeTree(gameObject);
        }

        /// <summary>A child by name, or a path of names such as "a/b".</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.Find(c => c.name == part);
                if (t is null) return null;
            }
            return t;
        }

        /// <summary>
        /// An index outside 0..childCount-1 throws the list's ArgumentOutOfRangeException here.
        /// Unity throws its own UnityException for a child out of bounds.
        /// </summary>
        public Transform GetChild(int index) { return children[index]; }

        public void SetSiblingIndex(int index)
        {
            if (parentInternal is null) return;
            var list = parentInternal.children;
            list.Remove(this);
            list.Insert(System.Math.Min(index, list.Count), this);
        }
    }
}
