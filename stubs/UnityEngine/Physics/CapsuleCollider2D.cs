// Stand-in for the Unity engine (not its code): a capsule collider, treated as its bounding box.
namespace UnityEngine
{
    public class CapsuleCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(0.5f, 1f);

        internal override Vector2 half { get { return scaled(size); } }
    }
}
