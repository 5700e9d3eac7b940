// Stand-in for the engine's 2D physics (Physics2D, Rigidbody2D, Collider2D with its box, circle and
// edge shapes, PhysicsMaterial2D, RaycastHit2D, Collision2D), a plain simulation in the xy plane.
// Each frame, after the Update messages, every dynamic body moves by its velocity (plus gravity times
// gravityScale), swept as a circle (its circle collider, or the circle around its box) against the
// solid colliders of objects that have no dynamic body of their own; at a contact it stops there,
// its velocity is reflected by the larger bounciness of the two materials (friction is ignored) and
// both objects get OnCollisionEnter2D. Dynamic bodies pass through each other. A body's collider
// touching a trigger collider (at the end of the frame, or crossed during it) sends
// OnTriggerEnter2D to both objects, and OnTriggerExit2D once they part. Ray queries answer by the
// same geometry; a ray that starts inside a collider hits it at distance 0, as the engine does.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    public class PhysicsMaterial2D : Object
    {
        public float bounciness, friction = 0.4f;
        public PhysicsMaterial2D() { }
        public PhysicsMaterial2D(string name) { this.name = name; }
    }

    public class Rigidbody2D : Component
    {
        static Rigidbody2D() => Physics2D.Hook();

        public Vector2 velocity;
        /// <summary>
        /// angularVelocity is stored but the simulation never reads it, so bodies never turn,
        /// whereas Unity applies it to the body's rotation each step; mass is likewise never read
        /// here.
        /// </summary>
        public float angularVelocity, mass = 1, gravityScale = 1;
        public RigidbodyType2D bodyType = RigidbodyType2D.Dynamic;
        public bool simulated = true;
        public PhysicsMaterial2D sharedMaterial;
        public bool isKinematic { get => bodyType == RigidbodyType2D.Kinematic; set => bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }
        public Vector2 position { get => transform.position; set => transform.position = new Vector3(value.x, value.y, transform.position.z); }
        /// <summary>
        /// The transform moves at once here, whereas Unity's MovePosition moves the body during the
        /// next physics step.
        /// </summary>
        public void MovePosition(Vector2 p) => position = p;
    }

    public struct RaycastHit2D
    {
        public Vector2 point { get; set; }
        public Vector2 normal { get; set; }
        public float distance { get; set; }
        public float fraction { get; set; }
        public Collider2D collider { get; internal set; }
        public Rigidbody2D rigidbody => collider?.attachedRigidbody;
        public Transform transform => collider?.transform;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public class Collision2D
    {
        /// <summary>The other object's collider, and the receiver's own.</summary>
        public Collider2D collider { get; internal set; }
        public Collider2D otherCollider { get; internal set; }
        public Vector2 relativeVelocity { get; internal set; }
        public Vector2 point { get; internal set; }
        public Vector2 normal { get; internal set; }
        public GameObject gameObject => collider?.gameObject;
        public Transform transform => collider?.transform;
        public Rigidbody2D rigidbody => collider?.attachedRigidbody;
    }

    public abstract class Collider2D : Behaviour
    {
        static Collider2D() => Physics2D.Hook();

        public Vector2 offset;
        public bool isTrigger;
        public PhysicsMaterial2D sharedMaterial;
        public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();
        public Bounds bounds { get { var (c, h) = Extents(); return new Bounds(c, new Vector3(h.x * 2, h.y * 2, 0)); } }

        internal Vector2 Center => transform.TransformPoint(offset);
        internal abstract (Vector2 center, Vector2 half) Extents();
        /// <summary>Radius of the circle this collider sweeps as, when it belongs to a moving body.</summary>
        internal virtual float SweepRadius { get { var h = Extents().half; return h.magnitude; } }

        /// <summary>Distance along the ray (unit direction) to the shape grown by r, from outside it, or -1.</summary>
        internal abstract float Cast(Vector2 o, Vector2 d, float r, out Vector2 normal);

        /// <summary>The point of the shape nearest to p (p itself when inside).</summary>
        public abstract Vector2 ClosestPoint(Vector2 p);

        public bool OverlapPoint(Vector2 p) => (ClosestPoint(p) - p).sqrMagnitude < 1e-10f;

        internal static Vector2 Abs(Vector2 v) => new Vector2(Mathf.Abs(v.x), Mathf.Abs(v.y));
        internal float Angle => transform.rotation.eulerAngles.z;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        /// <summary>
        /// No query or sweep here reads edgeRadius, so the box keeps its sharp size, whereas in
        /// Unity it grows the box by that radius with rounded corners.
        /// </summary>
        public float edgeRadius;

        internal Vector2 Half { get { var s = Abs(transform.lossyScale); return new Vector2(s.x * size.x, s.y * size.y) * 0.5f; } }
        internal override (Vector2, Vector2) Extents()
        {
            var h = Half;
            float a = Angle * Mathf.Deg2Rad, c = Mathf.Abs(Mathf.Cos(a)), s = Mathf.Abs(Mathf.Sin(a));
            return (Center, new Vector2(c * h.x + s * h.y, s * h.x + c * h.y));
        }

        Vector2 ToLocal(Vector2 v) => Geometry2D.Rotate(v, -Angle);
        Vector2 ToWorld(Vector2 v) => Geometry2D.Rotate(v, Angle);

        internal override float Cast(Vector2 o, Vector2 d, float r, out Vector2 normal)
        {
            var h = Half;
            var lo = ToLocal(o - Center);
            var ld = ToLocal(d);
            float t = Geometry2D.RoundedRect(lo, ld, h, r, out var n);
            normal = ToWorld(n);
            return t;
        }

        public override Vector2 ClosestPoint(Vector2 p)
        {
            var h = Half;
            var l = ToLocal(p - Center);
            l = new Vector2(Mathf.Clamp(l.x, -h.x, h.x), Mathf.Clamp(l.y, -h.y, h.y));
            return Center + ToWorld(l);
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal float WorldRadius { get { var s = Abs(transform.lossyScale); return radius * Mathf.Max(s.x, s.y); } }
        internal override float SweepRadius => WorldRadius;
        internal override (Vector2, Vector2) Extents() => (Center, new Vector2(1, 1) * WorldRadius);

        internal override float Cast(Vector2 o, Vector2 d, float r, out Vector2 normal)
        {
            float t = Geometry2D.RayCircle(o, d, Center, WorldRadius + r);
            normal = t < 0 ? Vector2.zero : (o + d * t - Center).normalized;
            return t;
        }

        public override Vector2 ClosestPoint(Vector2 p)
        {
            var v = p - Center;
            return v.magnitude <= WorldRadius ? p : Center + v.normalized * WorldRadius;
        }
    }

    public class EdgeCollider2D : Collider2D
    {
        public Vector2[] points = { new Vector2(-0.5f, 0), new Vector2(0.5f, 0) };
        public float edgeRadius;
        public int pointCount => points.Length;
        public int edgeCount => Math.Max(0, points.Length - 1);

        internal Vector2[] World => points.Select(p => (Vector2)transform.TransformPoint(p + offset)).ToArray();

        internal override (Vector2, Vector2) Extents()
        {
            var w = World;
            if (w.Length == 0) return (Center, Vector2.zero);
            float x0 = w.Min(p => p.x), x1 = w.Max(p => p.x), y0 = w.Min(p => p.y), y1 = w.Max(p => p.y);
            return (new Vector2((x0 + x1) / 2, (y0 + y1) / 2), new Vector2((x1 - x0) / 2 + edgeRadius, (y1 - y0) / 2 + edgeRadius));
        }

        internal override float Cast(Vector2 o, Vector2 d, float r, out Vector2 normal)
        {
            var w = World;
            float best = -1;
            normal = Vector2.zero;
            for (int i = 0; i + 1 < w.Length; i++)
            {
                float t = Geometry2D.Capsule(o, d, w[i], w[i + 1], r + edgeRadius, out var n);
                if (t >= 0 && (best < 0 || t < best)) { best = t; normal = n; }
            }
            return best;
        }

        public override Vector2 ClosestPoint(Vector2 p)
        {
            var w = World;
            Vector2 best = w.Length > 0 ? w[0] : Center;
            for (int i = 0; i + 1 < w.Length; i++)
            {
                var q = Geometry2D.ClosestOnSegment(p, w[i], w[i + 1]);
                if ((q - p).sqrMagnitude < (best - p).sqrMagnitude) best = q;
            }
            if (edgeRadius > 0 && (best - p).magnitude <= edgeRadius) return p;
            return edgeRadius > 0 ? best + (p - best).normalized * edgeRadius : best;
        }
    }

    public static class Physics2D
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        public const int AllLayers = -1;
        public static Vector2 gravity { get; set; } = new Vector2(0, -9.81f);
        public static bool queriesHitTriggers { get; set; } = true;
        public static bool queriesStartInColliders { get; set; } = true;

        const float Skin = 0.001f;
        static bool hooked;
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        internal static void Hook()
        {
            if (hooked) return;
            hooked = true;
            // The step follows each frame's Time.deltaTime rather than Unity's fixed timestep, so
            // the same scene can move differently at different frame rates.
            Engine.Updating += () => Simulate(Time.deltaTime);
            Engine.Resetting += () => { touching.Clear(); contacts.Clear(); };
        }

        static List<Collider2D> Colliders()
        {
            var list = new List<Collider2D>();
            foreach (var go in GameObject.SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                foreach (var c in go.components)
                    if (c is Collider2D col && col.enabled && !col.destroyed) list.Add(col);
            }
            return list;
        }

        static bool Moves(Rigidbody2D b) => b != null && b.simulated && b.bodyType == RigidbodyType2D.Dynamic;

        // ---- queries ----
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
            => Cast(origin, direction, distance, layerMask).FirstOrDefault();

        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
            => Cast(origin, direction, distance, layerMask).ToArray();

        public static Collider2D OverlapPoint(Vector2 point, int layerMask = DefaultRaycastLayers)
            => Colliders().FirstOrDefault(c => (layerMask & (1 << c.gameObject.layer)) != 0 && (queriesHitTriggers || !c.isTrigger) && c.OverlapPoint(point));

        static List<RaycastHit2D> Cast(Vector2 origin, Vector2 direction, float distance, int mask)
        {
            var hits = new List<RaycastHit2D>();
            var d = direction.normalized;
            if (d == Vector2.zero) return hits;
            foreach (var c in Colliders())
            {
                if ((mask & (1 << c.gameObject.layer)) == 0 || (c.isTrigger && !queriesHitTriggers)) continue;
                if (c.OverlapPoint(origin))
                {
                    if (queriesStartInColliders) hits.Add(new RaycastHit2D { point = origin, normal = -d, distance = 0, fraction = 0, collider = c });
                    continue;
                }
                float t = c.Cast(origin, d, 0, out var n);
                if (t < 0 || t > distance) continue;
                hits.Add(new RaycastHit2D { point = origin + d * t, normal = n, distance = t, fraction = float.IsInfinity(distance) ? 0 : t / distance, collider = c });
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits;
        }

        // ---- simulation ----
        internal static void Simulate(float dt)
        {
            if (dt <= 0) return;
            var colliders = Colliders();
            var bodies = colliders.Select(c => c.attachedRigidbody).Where(b => b != null && b.simulated).Distinct().ToList();
            var collisions = new List<(Collider2D mine, Collider2D other, Vector2 point, Vector2 normal, Vector2 relative)>();
            var crossed = new HashSet<(Collider2D, Collider2D)>();

            foreach (var body in bodies)
            {
                var own = colliders.Where(c => c.attachedRigidbody == body).ToList();
                var shape = own.FirstOrDefault(c => !c.isTrigger) ?? own.FirstOrDefault();
                if (shape == null) continue;
                if (body.bodyType == RigidbodyType2D.Static) continue;
                if (body.bodyType == RigidbodyType2D.Dynamic) body.velocity += gravity * body.gravityScale * dt;
                float r = shape.SweepRadius;
                // Layers play no part in which colliders a moving body meets, solid or trigger,
                // unlike Unity, which filters pairs by its layer collision matrix.
                var solids = Moves(body) && !shape.isTrigger
                    ? colliders.Where(c => !c.isTrigger && !Moves(c.attachedRigidbody) && c.attachedRigidbody != body && !Overlaps(shape, c)).ToList()
                    : new List<Collider2D>();
                var triggers = colliders.Where(c => c.attachedRigidbody != body && (c.isTrigger || shape.isTrigger)).ToList();
                float remaining = dt;
                for (int step = 0; step < 8 && remaining > 0; step++)
                {
                    var move = body.velocity * remaining;
                    float dist = move.magnitude;
                    if (dist < 1e-7f) break;
                    var d = move / dist;
                    var from = shape.Center;
                    Collider2D hitCol = null;
                    float best = float.MaxValue;
                    Vector2 n = Vector2.zero;
                    foreach (var c in solids)
                    {
                        float t = c.Cast(from, d, r, out var cn);
                        if (t >= 0 && t <= dist && t < best && Vector2.Dot(cn, d) < 0) { best = t; hitCol = c; n = cn; }
                    }
                    float travel = hitCol == null ? dist : Mathf.Max(0, best - Skin);
                    foreach (var c in triggers)
                    {
                        float t = c.Cast(from, d, r, out _);
                        if (t >= 0 && t <= travel) crossed.Add((shape, c));
                    }
                    Translate(body, d * travel);
                    if (hitCol == null) break;
                    var before = body.velocity;
                    float e = Mathf.Max(shape.sharedMaterial?.bounciness ?? body.sharedMaterial?.bounciness ?? 0, hitCol.sharedMaterial?.bounciness ?? 0);
                    float vn = Vector2.Dot(body.velocity, n);
                    if (vn < 0) body.velocity -= (1 + e) * vn * n;
                    collisions.Add((shape, hitCol, from + d * best - n * r, n, before));
                    solids.Remove(hitCol);
                    remaining *= 1 - best / dist;
                }
            }

            // Collisions: a new contact of the pair raises OnCollisionEnter2D on both objects.
            var now = new HashSet<(Collider2D, Collider2D)>();
            foreach (var (mine, other, point, normal, relative) in collisions)
            {
                // Only a new contact is reported: OnCollisionStay2D and OnCollisionExit2D, which
                // Unity also sends, never come from this stub.
                if (!now.Add((mine, other)) || contacts.Contains((mine, other))) continue;
                other.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { collider = mine, otherCollider = other, point = point, normal = -normal, relativeVelocity = relative }, SendMessageOptions.DontRequireReceiver);
                if (!mine.destroyed && mine.gameObject.activeInHierarchy)
                    mine.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { collider = other, otherCollider = mine, point = point, normal = normal, relativeVelocity = -relative }, SendMessageOptions.DontRequireReceiver);
            }
            contacts = now;

            // Triggers: pairs of a body's collider and a collider it touches where one is a trigger.
            colliders = Colliders();
            var touchNow = new HashSet<(Collider2D, Collider2D)>(crossed.Where(p => Alive(p.Item1) && Alive(p.Item2)));
            foreach (var a in colliders)
            {
                var ba = a.attachedRigidbody;
                if (ba == null || !ba.simulated) continue;
                foreach (var b in colliders)
                    if (b != a && b.attachedRigidbody != ba && (a.isTrigger || b.isTrigger) && Overlaps(a, b)
                        && !touchNow.Contains((b, a))) touchNow.Add((a, b));
            }
            // Only entry and exit are sent; Unity's OnTriggerStay2D for pairs that keep touching
            // is never raised here.
            foreach (var (a, b) in touchNow)
                if (!touching.Contains((a, b)) && !touching.Contains((b, a))) Send(a, b, "OnTriggerEnter2D");
            foreach (var (a, b) in touching)
                if (!touchNow.Contains((a, b)) && !touchNow.Contains((b, a))) Send(a, b, "OnTriggerExit2D");
            touching = touchNow;
        }

        static bool Alive(Collider2D c) => !c.destroyed && c.enabled && c.gameObject.activeInHierarchy;

        static void Send(Collider2D a, Collider2D b, string message)
        {
            if (!a.destroyed) b.gameObject.SendMessage(message, a, SendMessageOptions.DontRequireReceiver);
            if (!b.destroyed && Alive(a)) a.gameObject.SendMessage(message, b, SendMessageOptions.DontRequireReceiver);
        }

        static void Translate(Rigidbody2D body, Vector2 delta)
        {
            var p = body.transform.position;
            body.transform.position = new Vector3(p.x + delta.x, p.y + delta.y, p.z);
        }

        /// <summary>True when the shapes touch: a circle by the distance to the other's nearest point, else by bounds.</summary>
        static bool Overlaps(Collider2D a, Collider2D b)
        {
            if (a is CircleCollider2D ca) return (b.ClosestPoint(ca.Center) - ca.Center).magnitude < ca.WorldRadius;
            if (b is CircleCollider2D cb) return (a.ClosestPoint(cb.Center) - cb.Center).magnitude < cb.WorldRadius;
            var (c1, h1) = a.Extents();
            var (c2, h2) = b.Extents();
            return Mathf.Abs(c1.x - c2.x) < h1.x + h2.x && Mathf.Abs(c1.y - c2.y) < h1.y + h2.y;
        }
    }

    static class Geometry2D
    {
        public static Vector2 Rotate(Vector2 v, float degrees)
        {
            if (degrees == 0) return v;
            float a = degrees * Mathf.Deg2Rad, c = Mathf.Cos(a), s = Mathf.Sin(a);
            return new Vector2(c * v.x - s * v.y, s * v.x + c * v.y);
        }

        /// <summary>Entry distance of a ray from outside into an axis-aligned rect at the origin, or -1.</summary>
        public static float Rect(Vector2 o, Vector2 d, Vector2 h, out Vector2 normal)
        {
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            normal = Vector2.zero;
            for (int i = 0; i < 2; i++)
            {
                if (Mathf.Abs(d[i]) < 1e-9f)
                {
                    if (Mathf.Abs(o[i]) > h[i]) return -1;
                    continue;
                }
                float t1 = (-h[i] - o[i]) / d[i], t2 = (h[i] - o[i]) / d[i];
                float sign = -1;
                if (t1 > t2) { var t = t1; t1 = t2; t2 = t; sign = 1; }
                if (t1 > tmin) { tmin = t1; normal = Vector2.zero; normal[i] = sign; }
                tmax = Mathf.Min(tmax, t2);
                if (tmin > tmax) return -1;
            }
            return tmin < 0 ? -1 : tmin;
        }

        /// <summary>A ray against the rect grown by r with rounded corners (the sweep of a circle), from outside.</summary>
        public static float RoundedRect(Vector2 o, Vector2 d, Vector2 h, float r, out Vector2 normal)
        {
            float best = -1;
            normal = Vector2.zero;
            foreach (var grown in new[] { new Vector2(h.x + r, h.y), new Vector2(h.x, h.y + r) })
            {
                float t = Rect(o, d, grown, out var n);
                if (t >= 0 && (best < 0 || t < best)) { best = t; normal = n; }
            }
            if (r > 0)
                foreach (var corner in new[] { new Vector2(h.x, h.y), new Vector2(-h.x, h.y), new Vector2(h.x, -h.y), new Vector2(-h.x, -h.y) })
                {
                    float t = RayCircle(o, d, corner, r);
                    if (t >= 0 && (best < 0 || t < best)) { best = t; normal = (o + d * t - corner).normalized; }
                }
            return best;
        }

        /// <summary>Entry distance into a circle from outside it, or -1.</summary>
        public static float RayCircle(Vector2 o, Vector2 d, Vector2 c, float r)
        {
            var oc = o - c;
            float b = Vector2.Dot(oc, d), cc = oc.sqrMagnitude - r * r;
            if (cc < 0) return -1;
            float disc = b * b - cc;
            if (disc < 0) return -1;
            float t = -b - Mathf.Sqrt(disc);
            return t < 0 ? -1 : t;
        }

        public static Vector2 ClosestOnSegment(Vector2 p, Vector2 a, Vector2 b)
        {
            var ab = b - a;
            float len = ab.sqrMagnitude;
            if (len < 1e-12f) return a;
            return a + ab * Mathf.Clamp01(Vector2.Dot(p - a, ab) / len);
        }

        /// <summary>A ray against the segment grown by r (its two sides and end circles); the normal faces the ray.</summary>
        public static float Capsule(Vector2 o, Vector2 d, Vector2 a, Vector2 b, float r, out Vector2 normal)
        {
            float best = -1;
            normal = Vector2.zero;
            var ab = b - a;
            var side = new Vector2(-ab.y, ab.x).normalized;
            if (Vector2.Dot(side, o - a) < 0) side = -side;
            float denom = Vector2.Dot(d, side);
            if (denom < -1e-9f)
            {
                float t = (r - Vector2.Dot(o - a, side)) / denom;
                var p = o + d * t - side * r;
                float u = Vector2.Dot(p - a, ab) / Mathf.Max(ab.sqrMagnitude, 1e-12f);
                if (t >= 0 && u >= 0 && u <= 1) { best = t; normal = side; }
            }
            if (r > 0)
                foreach (var c in new[] { a, b })
                {
                    float t = RayCircle(o, d, c, r);
                    if (t >= 0 && (best < 0 || t < best)) { best = t; normal = (o + d * t - c).normalized; }
                }
            return best;
        }
    }
}
