// Stand-in for Unity's Debug: printed to the console, errors marked as such.
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { System.Console.WriteLine(message); }

        public static void LogWarning(object message) { System.Console.WriteLine("[warning] " + message); }

        public static void LogError(object message) { System.Console.WriteLine("[error] " + message); }
    }
}
