// Stand-in for the Unity engine (not its code): a sprite asset; the host makes blank placeholders of a given size.
namespace UnityEngine
{
    public class Sprite : Object
    {
        public Bounds bounds { get; private set; }

        Sprite() { }

        public static Sprite Create(string name, float widthUnits = 0.5f, float heightUnits = 0.5f)
        {
            return new Sprite { name = name, bounds = new Bounds(Vector3.zero, new Vector3(widthUnits, heightUnits, 0f)) };
        }
    }
}
