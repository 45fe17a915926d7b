// Stand-in for Unity's Sprite: a named image asset.
namespace UnityEngine
{
    public class Sprite : Object { }
}
