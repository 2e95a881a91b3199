// Stand-in for the Unity engine (not its code): what a 2D ray hit (a default one has no collider).
namespace UnityEngine
{
    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 point { get; internal set; }
        public float distance { get; internal set; }
    }
}
