// Stand-in for the Unity engine (not its code): the base of 2D colliders, with its world box, point test and ray test.
using System;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        static int count;
        [NonSerialized] internal int id = ++count;

        public bool isTrigger;
        public Vector2 offset;

        public Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }

        public Bounds bounds
        {
            get
            {
                aabb(out Vector2 min, out Vector2 max);
                float z = transform.position.z;
                Bounds b = new Bounds();
                b.SetMinMax(new Vector3(min.x, min.y, z), new Vector3(max.x, max.y, z));
                return b;
            }
        }

        internal Vector2 centre { get { return transform.TransformPoint(offset); } }
        internal virtual Vector2 half { get { return Vector2.zero; } }
        internal virtual void aabb(out Vector2 min, out Vector2 max)
        {
            // The box ignores the object's rotation: a rotated collider keeps its unrotated
            // extents here, whereas Unity's bounds enclose the rotated shape.
            Vector2 c = centre, h = half;
            min = c - h;
            max = c + h;
        }
        internal Vector2 scaled(Vector2 size)
        {
            Vector3 s = transform.lossyScale;
            return new Vector2(size.x * Math.Abs(s.x), size.y * Math.Abs(s.y)) * 0.5f;
        }

        public virtual bool OverlapPoint(Vector2 point)
        {
            aabb(out Vector2 min, out Vector2 max);
            return inside(point, min, max);
        }
        internal static bool inside(Vector2 p, Vector2 min, Vector2 max) { return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y; }

        // Ray from o along the unit (or zero) direction d: entry distance t (0 when o is inside).
        internal virtual bool cast(Vector2 o, Vector2 d, out float t)
        {
            aabb(out Vector2 min, out Vector2 max);
            float near = 0, far = float.MaxValue;
            t = 0;
            for (int i = 0; i < 2; i++)
            {
                float oi = i == 0 ? o.x : o.y, di = i == 0 ? d.x : d.y, lo = i == 0 ? min.x : min.y, hi = i == 0 ? max.x : max.y;
                if (Math.Abs(di) < 1e-9f)
                {
                    if (oi < lo || oi > hi) return false;
                    continue;
                }
                float t1 = (lo - oi) / di, t2 = (hi - oi) / di;
                if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
                if (t1 > near) near = t1;
                far = Math.Min(far, t2);
                if (near > far) return false;
            }
            t = near;
            return true;
        }
    }
}
