// Stand-in for Unity's Collider: the engine reports trigger contacts between overlapping boxes.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        /// <summary>The Rigidbody on this object or the nearest parent that has one.</summary>
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (var t = transform; !(t is null); t = t.parentInternal)
                {
                    var body = t.GetComponent<Rigidbody>();
                    if (body) return body;
                }
                return null;
            }
        }

        internal virtual void Box(out Vector3 centre, out Vector3 half)
        {
            centre = transform.position;
            half = Vector3.zero;
        }

        internal bool Overlaps(Collider other)
        {
            Box(out var c1, out var h1);
            other.Box(out var c2, out var h2);
            return System.Math.Abs(c1.x - c2.x) < h1.x + h2.x && System.Math.Abs(c1.y - c2.y) < h1.y + h2.y
                && System.Math.Abs(c1.z - c2.z) < h1.z + h2.z;
        }
    }
}
