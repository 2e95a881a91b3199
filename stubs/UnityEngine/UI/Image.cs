// Stand-in for the Unity engine (not its code): a UI image showing a sprite.
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        public Sprite sprite;
    }
}
