// Stand-in for Unity's CreateAssetMenu attribute (an editor menu entry).
namespace UnityEngine
{
    public class CreateAssetMenuAttribute : System.Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }
}
