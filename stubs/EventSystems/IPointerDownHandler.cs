// Stand-in for Unity's IPointerDownHandler, called by Engine.PointerDown.
namespace UnityEngine.EventSystems
{
    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }
}
