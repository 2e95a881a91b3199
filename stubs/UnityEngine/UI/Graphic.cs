// Stand-in for the Unity engine (not its code): the base of UI graphics (nothing is drawn).
namespace UnityEngine.UI
{
    public abstract class Graphic : Behaviour
    {
    }
}
