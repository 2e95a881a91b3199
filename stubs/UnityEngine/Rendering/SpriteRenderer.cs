// Stand-in for the Unity engine (not its code): a renderer showing one sprite.
namespace UnityEngine
{
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX, flipY;

        public override Bounds bounds
        {
            get { return sprite ? around(sprite.bounds.size.x, sprite.bounds.size.y) : around(0f, 0f); }
        }
    }
}
