// Stand-in for the Unity engine (not its code): 2D queries and the plain fixed-step motion, contacts and trigger messages.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Physics2D
    {
        const float eps = 1e-3f;
        public static Vector2 gravity = new Vector2(0, -9.81f);
        /// <summary>
        /// False by default here, so queries skip triggers until it is set; Unity's default project
        /// settings let queries hit triggers.
        /// </summary>
        public static bool queriesHitTriggers;
        static HashSet<long> ignored = new HashSet<long>();
        static bool[] layersIgnored = new bool[32 * 32];
        static Dictionary<long, Collider2D[]> touching = new Dictionary<long, Collider2D[]>();

        [ModuleInitializer]
        internal static void Init() { Engine.onFixedStep += Simulate; }

        static long key(Collider2D a, Collider2D b) { return (long)Math.Min(a.id, b.id) << 32 | (uint)Math.Max(a.id, b.id); }

        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2, bool ignore = true)
        {
            if (collider1 == null || collider2 == null) return;
            if (ignore) ignored.Add(key(collider1, collider2));
            else ignored.Remove(key(collider1, collider2));
        }

        /// <summary>The project's layer collision matrix: colliders on these layers neither touch nor trigger.</summary>
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            layersIgnored[layer1 * 32 + layer2] = layersIgnored[layer2 * 32 + layer1] = ignore;
        }
        static bool apart(Collider2D a, Collider2D b)
        {
            return layersIgnored[a.gameObject.layer * 32 + b.gameObject.layer] || ignored.Contains(key(a, b));
        }

        static List<Collider2D> query(int layerMask)
        {
            return Engine.Live<Collider2D>().FindAll(c => c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0 && (queriesHitTriggers || !c.isTrigger));
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            Vector2 d = direction.normalized;
            RaycastHit2D best = new RaycastHit2D();
            foreach (Collider2D c in query(layerMask))
                if (c.cast(origin, d, out float t) && t <= distance && (best.collider == null || t < best.distance))
                    best = new RaycastHit2D { collider = c, point = origin + d * t, distance = t };
            return best;
        }

        /// <summary>
        /// Tests the circle against each collider's axis-aligned box, with eps slack, and not its
        /// real shape as Unity does. It returns the first match in query order.
        /// </summary>
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            foreach (Collider2D c in query(layerMask))
            {
                c.aabb(out Vector2 min, out Vector2 max);
                Vector2 q = new Vector2(Mathf.Clamp(point.x, min.x, max.x), Mathf.Clamp(point.y, min.y, max.y));
                if ((q - point).magnitude <= radius + eps) return c;
            }
            return null;
        }

        /// <summary>
        /// The angle is ignored and each collider counts as its box, whereas Unity rotates the
        /// query box and tests exact shapes.
        /// </summary>
        public static Collider2D OverlapBox(Vector2 point, Vector2 size, float angle, int layerMask)
        {
            Vector2 h = size * 0.5f;
            foreach (Collider2D c in query(layerMask))
            {
                c.aabb(out Vector2 min, out Vector2 max);
                if (meet(min, max, point - h, point + h)) return c;
            }
            return null;
        }

        static bool meet(Vector2 a0, Vector2 a1, Vector2 b0, Vector2 b1)
        {
            return a0.x <= b1.x + eps && b0.x <= a1.x + eps && a0.y <= b1.y + eps && b0.y <= a1.y + eps;
        }
        static float at(Vector2 v, int axis) { return axis == 0 ? v.x : v.y; }
        static Vector3 along(int axis, float d) { return axis == 0 ? new Vector3(d, 0, 0) : new Vector3(0, d, 0); }

        static List<Collider2D> cols;
        static Rigidbody2D[] bodies;
        static Vector2[] mins, maxs;

        static void Simulate(float dt)
        {
            cols = Engine.Live<Collider2D>().FindAll(c => c.enabled);
            int n = cols.Count;
            bodies = new Rigidbody2D[n];
            mins = new Vector2[n];
            maxs = new Vector2[n];
            for (int i = 0; i < n; i++)
            {
                bodies[i] = cols[i].attachedRigidbody;
                cols[i].aabb(out mins[i], out maxs[i]);
            }
            foreach (Rigidbody2D rb in Engine.Live<Rigidbody2D>()) move(rb, dt);
            // Solid contacts send no OnCollisionEnter2D or OnCollisionExit2D messages, unlike
            // Unity; only the trigger messages follow the moves.
            triggers();
        }

        static bool solidPair(int s, int o, Rigidbody2D rb)
        {
            return !cols[o].isTrigger && !ReferenceEquals(bodies[o], rb) && !apart(cols[s], cols[o]);
        }

        /// <summary>
        /// There is no mass, bounce or rotation here. Each axis moves in turn, x then y, stops
        /// flush against the nearest solid box in the way and zeroes that velocity component.
        /// Unity's solver also rotates bodies unless FreezeRotation is set, and this code never
        /// reads that flag.
        /// </summary>
        static void move(Rigidbody2D rb, float dt)
        {
            Vector2 v = (rb.velocity + gravity * rb.gravityScale * dt) * (1f / (1f + rb.drag * dt));
            if ((rb.constraints & RigidbodyConstraints2D.FreezePositionX) != 0) v.x = 0;
            if ((rb.constraints & RigidbodyConstraints2D.FreezePositionY) != 0) v.y = 0;
            List<int> own = new List<int>();
            for (int i = 0; i < cols.Count; i++)
                if (ReferenceEquals(bodies[i], rb) && !cols[i].isTrigger) own.Add(i);
            // Pushed out of static colliders it already overlaps (moved into it by a transform), along the shallower axis.
            foreach (int s in own)
                for (int o = 0; o < cols.Count; o++)
                {
                    if (bodies[o] != null || !solidPair(s, o, rb)) continue;
                    float px = Math.Min(maxs[s].x - mins[o].x, maxs[o].x - mins[s].x), py = Math.Min(maxs[s].y - mins[o].y, maxs[o].y - mins[s].y);
                    if (px <= eps || py <= eps) continue;
                    int axis = px < py ? 0 : 1;
                    float sign = at(mins[s] + maxs[s], axis) < at(mins[o] + maxs[o], axis) ? -1 : 1, push = sign * Math.Min(px, py);
                    rb.transform.position += along(axis, push);
                    if (at(v, axis) * sign < 0) { if (axis == 0) v.x = 0; else v.y = 0; }
                    refresh(rb);
                }
            for (int axis = 0; axis < 2; axis++)
            {
                float d = at(v, axis) * dt;
                if (d == 0) continue;
                bool hit = false;
                foreach (int s in own)
                    for (int o = 0; o < cols.Count; o++)
                    {
                        int k = 1 - axis;
                        if (!solidPair(s, o, rb) || at(mins[s], k) >= at(maxs[o], k) - eps || at(maxs[s], k) <= at(mins[o], k) + eps) continue;
                        if (d > 0 && at(maxs[s], axis) <= at(mins[o], axis) + eps)
                        {
                            float g = Math.Max(0, at(mins[o], axis) - at(maxs[s], axis));
                            if (g < d) { d = g; hit = true; }
                        }
                        else if (d < 0 && at(mins[s], axis) >= at(maxs[o], axis) - eps)
                        {
                            float g = Math.Min(0, at(maxs[o], axis) - at(mins[s], axis));
                            if (g > d) { d = g; hit = true; }
                        }
                    }
                if (hit) { if (axis == 0) v.x = 0; else v.y = 0; }
                rb.transform.position += along(axis, d);
                refresh(rb);
            }
            rb.velocity = v;
        }

        static void refresh(Rigidbody2D rb)
        {
            for (int i = 0; i < cols.Count; i++)
                if (ReferenceEquals(bodies[i], rb)) cols[i].aabb(out mins[i], out maxs[i]);
        }

        // A polygon counts as touching a box when the box's centre is inside it or one of its corners is inside the box.
        static bool fits(Collider2D c, Vector2 min, Vector2 max)
        {
            if (!(c is PolygonCollider2D p) || p.OverlapPoint((min + max) * 0.5f)) return true;
            foreach (Vector2 w in p.world())
                if (Collider2D.inside(w, min, max)) return true;
            return false;
        }

        /// <summary>
        /// Only enter and exit are sent, with no OnTriggerStay2D each step as in Unity.
        /// </summary>
        static void triggers()
        {
            Dictionary<long, Collider2D[]> now = new Dictionary<long, Collider2D[]>();
            for (int i = 0; i < cols.Count; i++)
            {
                if (bodies[i] == null) continue;
                for (int j = 0; j < cols.Count; j++)
                {
                    Collider2D a = cols[i], b = cols[j];
                    if (j == i || (bodies[j] != null && j < i) || ReferenceEquals(bodies[i], bodies[j]) || (!a.isTrigger && !b.isTrigger)) continue;
                    long k = key(a, b);
                    if (!apart(a, b) && meet(mins[i], maxs[i], mins[j], maxs[j]) && fits(a, mins[j], maxs[j]) && fits(b, mins[i], maxs[i]))
                        now[k] = new[] { a, b };
                }
            }
            Dictionary<long, Collider2D[]> was = touching;
            touching = now;
            cols = null;
            bodies = null;
            foreach (var p in was)
                if (!now.ContainsKey(p.Key)) send(p.Value, "OnTriggerExit2D");
            foreach (var p in now)
                if (!was.ContainsKey(p.Key)) send(p.Value, "OnTriggerEnter2D");
        }

        static void send(Collider2D[] pair, string message)
        {
            if (pair[0]) Engine.SendMessage(pair[0].gameObject, message, pair[1]);
            if (pair[1]) Engine.SendMessage(pair[1].gameObject, message, pair[0]);
        }
    }
}
