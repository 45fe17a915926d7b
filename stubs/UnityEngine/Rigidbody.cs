// Stand-in for Unity's Rigidbody: it keeps its settings and velocity; nothing moves by physics.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public bool isKinematic;
        public Vector3 velocity;

        /// <summary>The force over one fixed step, added to the velocity of a body of mass 1.</summary>
        public void AddForce(Vector3 force) { velocity = velocity + force * Time.fixedDeltaTime; }
    }
}
