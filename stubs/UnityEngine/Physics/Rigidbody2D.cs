// Stand-in for the Unity engine (not its code): a 2D body that Physics2D moves each fixed step (mass 1).
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float drag;
        public float gravityScale = 1;
        public RigidbodyConstraints2D constraints;

        public void AddForce(Vector2 force) { velocity += force * Time.fixedDeltaTime; }
    }
}
