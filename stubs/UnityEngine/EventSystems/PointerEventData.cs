// Stand-in for the Unity engine (not its code): the data sent with a pointer event.
namespace UnityEngine.EventSystems
{
    public class PointerEventData : BaseEventData
    {
    }
}
