using UnityEngine;

/// <summary>
/// A UI panel that UIManager makes once and stacks: entered, paused, resumed and exited.
/// </summary>
public class BasePanel : MonoBehaviour
{
    public UIManager uiMng;

    public virtual void OnEnter() { }

    public virtual void OnPause() { }

    public virtual void OnResume() { }

    public virtual void OnExit() { }
}
