// Stand-in for Unity's SceneManager: the game uses only its namespace.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}
