// Stand-in for the Unity engine (not its code): the styles of a font.
namespace UnityEngine
{
    public enum FontStyle { }
}
