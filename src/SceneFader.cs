using UnityEngine;

/// <summary>
/// The scene transition overlay that SceneController makes from its prefab.
/// </summary>
public class SceneFader : MonoBehaviour
{
}
