// Stand-in for the Unity engine (not its code): the data sent with a UI event.
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
    }
}
