using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Tells whether the button is held down.
/// </summary>
public class ButtonPress : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public bool isPressed;

    public void OnPointerDown(PointerEventData eventData)
    {
        isPressed = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        isPressed = false;
    }
}
