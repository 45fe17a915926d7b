// Stand-in for Unity's Animator: it keeps what it was told, has no states and plays no clips.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public float speed = 1;

        public void SetBool(string name, bool value) { parameters[name] = value; }

        /// <summary>A bool, or whether a trigger was set.</summary>
        public bool GetBool(string name) { return parameters.TryGetValue(name, out var value) && value; }

        public void SetTrigger(string name) { parameters[name] = true; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
    }
}
