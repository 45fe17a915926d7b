// Stand-in for Unity's AndroidJavaClass, here the Android activity and its ad network: it prints and records each call and never calls back.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaClass
    {
        /// <summary>Every call so far, as "method(args)".</summary>
        public static readonly List<string> Calls = new List<string>();

        readonly string className;

        public AndroidJavaClass(string className) { this.className = className; }

        public void CallStatic(string methodName, params object[] args)
        {
            string call = methodName + "(" + string.Join(", ", args.Select(a => a is bool b ? (b ? "true" : "false") : a)) + ")";
            Calls.Add(call);
            System.Console.WriteLine("[android] " + className + "." + call);
        }
    }
}
