// Stand-in for Unity's Time: the engine's frame time.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; } = 0.02f;
        public static float fixedDeltaTime { get; internal set; } = 0.02f;
        public static float time { get { return (float)Engine.now; } }
    }
}
