// Stand-in for Unity's SerializeField: a private field that Instantiate and JsonUtility keep.
namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SerializeField : System.Attribute { }
}
