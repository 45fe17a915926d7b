// Stand-in for Unity's BoxCollider: centre = position + center, half size = size * localScale / 2, rotation ignored.
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override void Box(out Vector3 centre, out Vector3 half)
        {
            centre = transform.position + center;
            var s = transform.localScale;
            half = new Vector3(size.x * s.x, size.y * s.y, size.z * s.z) / 2;
        }
    }
}
