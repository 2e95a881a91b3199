// Stand-in for the Unity engine (not its code): a circle collider.
using System;

namespace UnityEngine
{
    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        float worldRadius
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
            }
        }

        internal override Vector2 half { get { float r = worldRadius; return new Vector2(r, r); } }

        public override bool OverlapPoint(Vector2 point)
        {
            float r = worldRadius;
            return (point - centre).sqrMagnitude <= r * r;
        }

        internal override bool cast(Vector2 o, Vector2 d, out float t)
        {
            Vector2 c = centre, m = o - c;
            float r = worldRadius, b = Vector2.Dot(m, d), q = m.sqrMagnitude - r * r, disc = b * b - q;
            t = 0;
            if (q <= 0) return true;
            if (b > 0 || disc < 0) return false;
            t = -b - (float)Math.Sqrt(disc);
            return true;
        }
    }
}
