// Stand-in for Unity's WaitForSeconds.
namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's class, this one derives from no YieldInstruction.
    /// </summary>
    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
