// Stand-in for Unity's UnityEngine.Object: names, Instantiate, Destroy, and a destroyed object reads as null.
using System.Threading;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        internal readonly int id = Interlocked.Increment(ref nextId);
        internal bool destroyed;
        string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }

        public override bool Equals(object other) { return ReferenceEquals(this, other) || (other is null && destroyed); }

        public override int GetHashCode() { return id; }

        /// <summary>
        /// Only the name is returned here, whereas Unity appends the type name in parentheses.
        /// </summary>
        public override string ToString() { return name; }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Cloner.Instantiate(original, null, false, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // The rotation is ignored in this stub, here and in the overload below, while Unity
            // applies it to the copy.
            return (T)Cloner.Instantiate(original, position, true, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return (T)Cloner.Instantiate(original, position, true, parent);
        }

        public static void Destroy(Object obj) { Destroy(obj, 0); }

        public static void Destroy(Object obj, float t)
        {
            if (obj) Engine.destroys.Add((obj, Engine.now + t));
        }

        /// <summary>No scene is ever unloaded here, so there is nothing to keep.</summary>
        public static void DontDestroyOnLoad(Object target) { }
    }
}
