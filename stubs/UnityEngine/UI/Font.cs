// Stand-in for the Unity engine (not its code): a font asset, known by its name only.
namespace UnityEngine
{
    public class Font : Object
    {
        public Font(string name) { this.name = name; }
    }
}
