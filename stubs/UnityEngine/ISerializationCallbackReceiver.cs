// Stand-in for Unity's ISerializationCallbackReceiver, called by JsonUtility.
namespace UnityEngine
{
    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();
        void OnAfterDeserialize();
    }
}
