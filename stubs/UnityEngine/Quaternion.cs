// Stand-in for Unity's Quaternion: rotation is not modelled, only identity is used.
namespace UnityEngine
{
    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }
}
