// Stand-in for the Unity engine (not its code): a polygon collider (its bounding box for solid contact, exact for points and rays).
namespace UnityEngine
{
    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points = new Vector2[0];

        internal Vector2[] world()
        {
            Vector2[] w = new Vector2[points.Length];
            for (int i = 0; i < w.Length; i++) w[i] = transform.TransformPoint(points[i] + offset);
            return w;
        }

        internal override void aabb(out Vector2 min, out Vector2 max)
        {
            Vector2[] w = world();
            if (w.Length == 0) { base.aabb(out min, out max); return; }
            min = max = w[0];
            foreach (Vector2 p in w)
            {
                min = new Vector2(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y));
                max = new Vector2(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y));
            }
        }

        public override bool OverlapPoint(Vector2 point)
        {
            Vector2[] w = world();
            bool inside = false;
            for (int i = 0, j = w.Length - 1; i < w.Length; j = i++)
                if ((w[i].y > point.y) != (w[j].y > point.y) &&
                    point.x < w[j].x + (point.y - w[j].y) * (w[i].x - w[j].x) / (w[i].y - w[j].y))
                    inside = !inside;
            return inside;
        }

        internal override bool cast(Vector2 o, Vector2 d, out float t)
        {
            t = 0;
            if (OverlapPoint(o)) return true;
            Vector2[] w = world();
            bool hit = false;
            for (int i = 0, j = w.Length - 1; i < w.Length; j = i++)
            {
                Vector2 e = w[i] - w[j], r = w[j] - o;
                float den = cross(d, e);
                if (Mathf.Abs(den) < 1e-9f) continue;
                float s = cross(r, e) / den, u = cross(r, d) / den;
                if (s < 0 || u < 0 || u > 1 || (hit && s >= t)) continue;
                hit = true;
                t = s;
            }
            return hit;
        }

        static float cross(Vector2 a, Vector2 b) { return a.x * b.y - a.y * b.x; }
    }
}
