// Stand-in for Unity's AnimatorStateInfo: the stand-in Animator has no states, so IsName is false.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        public bool IsName(string name) { return false; }
    }
}
