// Stand-in for the Unity engine (not its code): the interfaces of components that receive UI events.
namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { }
}
