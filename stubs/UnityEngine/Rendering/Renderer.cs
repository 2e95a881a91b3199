// Stand-in for the Unity engine (not its code): the base of the components that would draw an object.
using System;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        [NonSerialized] bool ownMaterial;

        // Like Unity: the first read gives this renderer its own copy of the shared material.
        public Material material
        {
            get
            {
                if (!ownMaterial) sharedMaterial = sharedMaterial ? new Material(sharedMaterial) : new Material();
                ownMaterial = true;
                return sharedMaterial;
            }
            set { sharedMaterial = value; ownMaterial = true; }
        }

        public virtual Bounds bounds { get { return around(0f, 0f); } }

        // A width by height box in local units, scaled by |lossyScale|, centred on the object.
        protected Bounds around(float width, float height)
        {
            Vector3 s = transform.lossyScale;
            return new Bounds(transform.position, new Vector3(width * Mathf.Abs(s.x), height * Mathf.Abs(s.y), 0f));
        }
    }
}
