// Stand-in for the Unity engine (not its code): the base of the components that would draw an object.

namespace UnityEngine
{
    public class Renderer : Component
    {
        public Material sharedMaterial;

        public virtual Bounds bounds { get { return around(0f, 0f); } }

        // A width by height box in local units, scaled by |lossyScale|, centred on the object.
        protected Bounds around(float width, float height)
        {
            Vector3 s = transform.lossyScale;
            return new Bounds(transform.position, new Vector3(width * Mathf.Abs(s.x), height * Mathf.Abs(s.y), 0f));
        }
    }
}
