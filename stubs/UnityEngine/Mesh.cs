// Stand-in for Unity's Mesh: a named asset with no geometry.
namespace UnityEngine
{
    public class Mesh : Object { }
}
