// Stand-in for Unity's AudioClip: a .wav file's length.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; }

        internal AudioClip(byte[] wav)
        {
            int byteRate = System.BitConverter.ToInt32(wav, 28);
            length = byteRate > 0 ? (wav.Length - 44) / (float)byteRate : 0;
        }
    }
}
