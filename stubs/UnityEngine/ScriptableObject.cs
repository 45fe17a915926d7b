// Stand-in for Unity's ScriptableObject.
namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }

        public static ScriptableObject CreateInstance(System.Type type)
        {
            // Only the constructor runs here, unlike Unity, which also calls Awake and OnEnable.
            return (ScriptableObject)System.Activator.CreateInstance(type, true);
        }
    }
}
