// Stand-in for Unity's IPointerUpHandler, called by Engine.PointerUp.
namespace UnityEngine.EventSystems
{
    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}
