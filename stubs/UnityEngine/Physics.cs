// Stand-in for the Unity engine (not Unity itself): plain physics. Colliders have world-space bounds;
// Physics.Raycast and Physics.OverlapBox test those bounds with layer masks and trigger rules; a ray cast
// skips colliders that hold its start. There is no rigid-body simulation; CharacterController moves its
// transform. The layer table holds "Default"; the host names the other layers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }

    [Serializable]
    public struct LayerMask
    {
        public int m_Mask;

        public int value { get => m_Mask; set => m_Mask = value; }

        public static implicit operator int(LayerMask mask) => mask.m_Mask;
        public static implicit operator LayerMask(int intVal) => new LayerMask { m_Mask = intVal };

        internal static readonly string[] names = new string[32];

        internal static void ResetNames()
        {
            Array.Clear(names, 0, names.Length);
            names[0] = "Default";
        }

        static LayerMask() => ResetNames();

        public static string LayerToName(int layer) => layer >= 0 && layer < 32 ? names[layer] ?? "" : "";

        public static int NameToLayer(string layerName) => Array.IndexOf(names, layerName);

    }

    public struct Ray
    {
        Vector3 originField, directionField;

        public Ray(Vector3 origin, Vector3 direction) { originField = origin; directionField = direction.normalized; }

        public Vector3 origin { get => originField; set => originField = value; }
        public Vector3 direction { get => directionField; set => directionField = value.normalized; }
        public Vector3 GetPoint(float distance) => originField + directionField * distance;
        public override string ToString() => $"Origin: {originField}, Dir: {directionField}";
    }

    public struct RaycastHit
    {
        internal Collider colliderField;
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider => colliderField;
        /// <summary>
        /// Always the collider's own transform here; Unity gives the transform of the attached
        /// Rigidbody when there is one.
        /// </summary>
        public Transform transform => colliderField != null ? colliderField.transform : null;
    }

    [Serializable]
    public struct Bounds
    {
        Vector3 m_Center, m_Extents;

        public Bounds(Vector3 center, Vector3 size) { m_Center = center; m_Extents = size * 0.5f; }

        public Vector3 center { get => m_Center; set => m_Center = value; }
        public Vector3 size { get => m_Extents * 2f; set => m_Extents = value * 0.5f; }
        public Vector3 extents { get => m_Extents; set => m_Extents = value; }
        public Vector3 min => m_Center - m_Extents;
        public Vector3 max => m_Center + m_Extents;

        public bool Contains(Vector3 p) =>
            p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;

        public bool Intersects(Bounds b) =>
            min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z;

        public void Encapsulate(Vector3 p)
        {
            var lo = Vector3.Min(min, p);
            var hi = Vector3.Max(max, p);
            m_Center = (lo + hi) * 0.5f;
            m_Extents = (hi - lo) * 0.5f;
        }

        /// <summary>Slab test: the distance along the ray to the box, if the ray meets it.</summary>
        public bool IntersectRay(Ray ray, out float distance)
        {
            double tMin = double.NegativeInfinity, tMax = double.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                double o = ray.origin[i], d = ray.direction[i], lo = min[i], hi = max[i];
                if (Math.Abs(d) < 1e-9)
                {
                    if (o < lo || o > hi) { distance = 0f; return false; }
                    continue;
                }
                double t1 = (lo - o) / d, t2 = (hi - o) / d;
                tMin = Math.Max(tMin, Math.Min(t1, t2));
                tMax = Math.Min(tMax, Math.Max(t1, t2));
            }
            distance = (float)Math.Max(0, tMin);
            return tMax >= Math.Max(0, tMin);
        }
    }

    public class Collider : Component
    {
        bool enabledField = true;
        public bool enabled { get => enabledField; set => enabledField = value; }
        public bool isTrigger { get; set; }

        /// <summary>The collider's box in its transform's local space (a unit cube unless a subclass says otherwise).</summary>
        internal virtual Bounds LocalBox => new Bounds(Vector3.zero, Vector3.one);

        public Bounds bounds
        {
            get
            {
                var local = LocalBox;
                var b = new Bounds(transform.TransformPoint(local.center), Vector3.zero);
                for (int i = 0; i < 8; i++)
                {
                    var corner = local.center + Vector3.Scale(local.extents, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
                    b.Encapsulate(transform.TransformPoint(corner));
                }
                return b;
            }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        internal override Bounds LocalBox => new Bounds(center, size);
    }

    /// <summary>
    /// No members or simulation in this stub; Unity's Rigidbody moves under gravity and forces.
    /// </summary>
    public class Rigidbody : Component { }

    /// <summary>Moves its transform; it does not collide with anything (no physics simulation).</summary>
    public class CharacterController : Collider
    {
        public float height { get; set; } = 2f;
        public float radius { get; set; } = 0.5f;
        public Vector3 center { get; set; }
        /// <summary>
        /// Stays true here; Unity's reports whether the last move touched ground.
        /// </summary>
        public bool isGrounded { get; private set; } = true;
        internal override Bounds LocalBox => new Bounds(center, new Vector3(radius * 2f, height, radius * 2f));

        /// <summary>Moves at a speed in units per second (gravity is left out: there is no ground to stand on).</summary>
        public bool SimpleMove(Vector3 speed)
        {
            transform.position += new Vector3(speed.x, 0f, speed.z) * Time.deltaTime;
            return isGrounded;
        }
    }

    public class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        public const int AllLayers = ~0;

        /// <summary>
        /// Queries test each collider's world-axis bounds, so a rotated box or a
        /// CharacterController is met as a box, unlike Unity, which tests the real shape.
        /// </summary>
        static IEnumerable<Collider> Candidates(int layerMask, QueryTriggerInteraction triggers) =>
            Object.Live().OfType<Collider>().Where(c => c.gameObject != null && c.enabled && c.gameObject.activeInHierarchy
                && (layerMask & (1 << c.gameObject.layer)) != 0
                && (!c.isTrigger || triggers != QueryTriggerInteraction.Ignore));

        /// <summary>
        /// The normal points out of the bounds face nearest the hit point, while Unity gives the
        /// true surface normal; the two agree for unrotated boxes.
        /// </summary>
        internal static RaycastHit MakeHit(Collider c, Ray ray, float distance)
        {
            var point = ray.GetPoint(distance);
            var b = c.bounds;
            var local = point - b.center;
            var n = Vector3.zero;
            float best = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float gap = b.extents[i] - Math.Abs(local[i]);
                if (gap < best) { best = gap; n = Vector3.zero; n[i] = Math.Sign(local[i]); }
            }
            return new RaycastHit { colliderField = c, point = point, distance = distance, normal = n };
        }

        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers,
            QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            var hits = new List<RaycastHit>();
            foreach (var c in Candidates(layerMask, queryTriggerInteraction))
                if (!c.bounds.Contains(ray.origin) && c.bounds.IntersectRay(ray, out float d) && d <= maxDistance) hits.Add(MakeHit(c, ray, d));
            // Sorted nearest first; Unity's RaycastAll promises no order.
            return hits.OrderBy(h => h.distance).ToArray();
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers,
            QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            var hits = RaycastAll(ray, maxDistance, layerMask, queryTriggerInteraction);
            hitInfo = hits.FirstOrDefault();
            return hits.Length > 0;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity,
            int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal) =>
            Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask, queryTriggerInteraction);

        public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents, Quaternion orientation, int layerMask = AllLayers,
            QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            // An oriented query box becomes the world-axis box around its eight corners, so it can
            // catch colliders that Unity's oriented test would miss.
            var box = new Bounds(center, Vector3.zero);
            for (int i = 0; i < 8; i++)
                box.Encapsulate(center + orientation * Vector3.Scale(halfExtents, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1)));
            return Candidates(layerMask, queryTriggerInteraction).Where(c => c.bounds.Intersects(box)).ToArray();
        }
    }
}
