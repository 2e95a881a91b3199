// Stand-in for the Unity engine (not its code): the data sent with a UI event.
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        readonly EventSystem eventSystem;

        public BaseEventData(EventSystem eventSystem) { this.eventSystem = eventSystem; }

        public GameObject selectedObject { get { return eventSystem.currentSelectedGameObject; } }
    }
}
