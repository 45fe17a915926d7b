// Stand-in for Unity's IPointerClickHandler, called by Engine.Click.
namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
