// Stand-in for the Unity engine (not its code): a box collider (size around the offset, scaled, unrotated).
namespace UnityEngine
{
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        internal override Vector2 half { get { return scaled(size); } }
    }
}
