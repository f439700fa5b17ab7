// Stand-in for Unity's physics: colliders, rigidbodies, ray and box queries and the overlap events
// of each physics step (2D too). Bodies are not moved: only queries and enter/exit events.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode
    {
        Force = 0,
        Acceleration = 5,
        Impulse = 1,
        VelocityChange = 2,
    }

    public enum ForceMode2D
    {
        Force = 0,
        Impulse = 1,
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
    }

    public class Collision
    {
        public Collider collider;
    }

    public class Collision2D
    {
        public Collider2D collider;
    }

    /// <summary>A box in world space: centre, axes and half sizes.</summary>
    internal struct Box
    {
        public Vector3 center;
        public Vector3[] axes;
        public Vector3 half;

        public Box(Vector3 center, Quaternion rotation, Vector3 half)
        {
            this.center = center;
            axes = new[] { rotation * Vector3.right, rotation * Vector3.up, rotation * Vector3.forward };
            this.half = half;
        }

        public Vector3 Closest(Vector3 point)
        {
            Vector3 result = center;
            for (int i = 0; i < 3; i++)
            {
                result += axes[i] * Mathf.Clamp(Vector3.Dot(point - center, axes[i]), -half[i], half[i]);
            }
            return result;
        }

        public bool Overlaps(Box other)
        {
            List<Vector3> candidates = axes.Concat(other.axes).ToList();
            foreach (Vector3 a in axes)
            {
                candidates.AddRange(other.axes.Select(b => Vector3.Cross(a, b)).Where(c => c.sqrMagnitude > 1e-8f));
            }
            foreach (Vector3 axis in candidates)
            {
                if (MathF.Abs(Vector3.Dot(other.center - center, axis)) > Radius(axis) + other.Radius(axis) + 1e-6f)
                {
                    return false;
                }
            }
            return true;
        }

        float Radius(Vector3 axis) => half.x * MathF.Abs(Vector3.Dot(axes[0], axis)) + half.y * MathF.Abs(Vector3.Dot(axes[1], axis)) + half.z * MathF.Abs(Vector3.Dot(axes[2], axis));
    }

    public class Collider : Component
    {
        static int count;
        [NonSerialized] internal readonly int id = ++count;
        public bool enabled = true;
        public bool isTrigger;

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody body = t.GetComponent<Rigidbody>();
                    if (body != null)
                    {
                        return body;
                    }
                }
                return null;
            }
        }

        public Bounds bounds
        {
            get
            {
                if (this is SphereCollider sphere)
                {
                    return new Bounds(sphere.WorldCenter, Vector3.one * sphere.WorldRadius * 2);
                }
                Box box = WorldBox;
                Vector3 extents = new Vector3();
                for (int i = 0; i < 3; i++)
                {
                    extents += new Vector3(MathF.Abs(box.axes[i].x), MathF.Abs(box.axes[i].y), MathF.Abs(box.axes[i].z)) * box.half[i];
                }
                return new Bounds(box.center, extents * 2);
            }
        }

        internal virtual Vector3 LocalCenter => Vector3.zero;
        internal virtual Vector3 LocalSize => Vector3.one;

        internal Box WorldBox
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                Vector3 half = Vector3.Scale(LocalSize, new Vector3(MathF.Abs(scale.x), MathF.Abs(scale.y), MathF.Abs(scale.z))) / 2;
                return new Box(transform.TransformPoint(LocalCenter), transform.rotation, half);
            }
        }

        internal bool Usable => enabled && !destroyed && gameObject.Live && gameObject.activeInHierarchy;

        /// <summary>The distance along the ray where it enters this collider; a ray that starts inside misses.</summary>
        internal virtual bool Raycast(Ray ray, out float distance)
        {
            Box box = WorldBox;
            float near = float.NegativeInfinity;
            float far = float.PositiveInfinity;
            distance = 0;
            for (int i = 0; i < 3; i++)
            {
                float offset = Vector3.Dot(box.center - ray.origin, box.axes[i]);
                float speed = Vector3.Dot(ray.direction, box.axes[i]);
                if (MathF.Abs(speed) < 1e-9f)
                {
                    if (MathF.Abs(offset) > box.half[i])
                    {
                        return false;
                    }
                    continue;
                }
                float t1 = (offset - box.half[i]) / speed;
                float t2 = (offset + box.half[i]) / speed;
                near = MathF.Max(near, MathF.Min(t1, t2));
                far = MathF.Min(far, MathF.Max(t1, t2));
            }
            distance = near;
            return near <= far && near >= 0;
        }

        internal virtual bool Overlaps(Collider other)
        {
            if (other is SphereCollider sphere)
            {
                return sphere.Overlaps(this);
            }
            return WorldBox.Overlaps(other.WorldBox);
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal override Vector3 LocalCenter => center;
        internal override Vector3 LocalSize => size;
    }

    /// <summary>Its mesh is the box the scene's builder gives it.</summary>
    public class MeshCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal override Vector3 LocalCenter => center;
        internal override Vector3 LocalSize => size;
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        internal Vector3 WorldCenter => transform.TransformPoint(center);

        internal float WorldRadius
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                return radius * MathF.Max(MathF.Abs(scale.x), MathF.Max(MathF.Abs(scale.y), MathF.Abs(scale.z)));
            }
        }

        internal override bool Raycast(Ray ray, out float distance)
        {
            Vector3 offset = ray.origin - WorldCenter;
            float b = Vector3.Dot(offset, ray.direction);
            float c = offset.sqrMagnitude - WorldRadius * WorldRadius;
            float discriminant = b * b - c;
            distance = -b - MathF.Sqrt(MathF.Max(discriminant, 0));
            return discriminant >= 0 && c > 0 && distance >= 0;
        }

        internal override bool Overlaps(Collider other)
        {
            if (other is SphereCollider sphere)
            {
                return Vector3.Distance(WorldCenter, sphere.WorldCenter) <= WorldRadius + sphere.WorldRadius;
            }
            return Vector3.Distance(other.WorldBox.Closest(WorldCenter), WorldCenter) <= WorldRadius;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public bool isKinematic;
        /// <summary>
        /// useGravity is stored, but Step never adds gravity to a body's velocity, unlike Unity,
        /// which accelerates each non-kinematic body that uses gravity.
        /// </summary>
        public bool useGravity = true;
        internal Vector3 pendingAcceleration;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (isKinematic)
            {
                return;
            }
            switch (mode)
            {
                case ForceMode.Impulse:
                    velocity += force / mass;
                    break;
                case ForceMode.VelocityChange:
                    velocity += force;
                    break;
                case ForceMode.Force:
                    pendingAcceleration += force / mass;
                    break;
                default:
                    pendingAcceleration += force;
                    break;
            }
        }
    }

    public class Collider2D : Component
    {
        static int count;
        [NonSerialized] internal readonly int id = ++count;
        public bool enabled = true;
        internal Vector2 Center => transform.position;
        internal Vector2 Scale => new Vector2(MathF.Abs(transform.lossyScale.x), MathF.Abs(transform.lossyScale.y));
        internal bool Usable => enabled && !destroyed && gameObject.Live && gameObject.activeInHierarchy;

        internal Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    if (t.GetComponent<Rigidbody2D>() is Rigidbody2D body)
                    {
                        return body;
                    }
                }
                return null;
            }
        }

        /// <summary>The point of this shape nearest to p.</summary>
        internal virtual Vector2 Closest(Vector2 p) => Center;
        internal virtual float Radius => 0;
        internal bool Contains(Vector2 p) => Vector2.Distance(Closest(p), p) <= Radius;

        internal bool Overlaps(Collider2D other)
        {
            if (this is CircleCollider2D)
            {
                return Vector2.Distance(other.Closest(Center), Center) <= Radius + other.Radius;
            }
            if (other is CircleCollider2D)
            {
                return other.Overlaps(this);
            }
            BoxCollider2D a = (BoxCollider2D)this;
            BoxCollider2D b = (BoxCollider2D)other;
            Vector2 gap = a.Center - b.Center;
            // Boxes are compared as axis-aligned rectangles around the transform's position, so
            // rotation is ignored, unlike Unity, whose 2D boxes turn with their object.
            return MathF.Abs(gap.x) <= (a.Half.x + b.Half.x) && MathF.Abs(gap.y) <= (a.Half.y + b.Half.y);
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal Vector2 Half => new Vector2(size.x * Scale.x, size.y * Scale.y) / 2;
        internal override Vector2 Closest(Vector2 p) => new Vector2(Mathf.Clamp(p.x, Center.x - Half.x, Center.x + Half.x), Mathf.Clamp(p.y, Center.y - Half.y, Center.y + Half.y));
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override float Radius => radius * MathF.Max(Scale.x, Scale.y);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;
        /// <summary>
        /// gravityScale is stored and Physics2D.gravity is only a field here: Step adds neither to
        /// velocity, unlike Unity, which pulls each dynamic body by gravity times this scale.
        /// </summary>
        public float gravityScale = 1;
        internal Vector2 pendingAcceleration;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            if (mode == ForceMode2D.Impulse)
            {
                velocity += force / mass;
            }
            else
            {
                pendingAcceleration += force / mass;
            }
        }
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        public static float bounceThreshold = 2;
        internal static HashSet<(Object, Object)> contacts = new HashSet<(Object, Object)>();

        internal static IEnumerable<Collider> Colliders(int layerMask)
        {
            return Engine.Live().Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();
        }

        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            Ray ray = new Ray(origin, direction);
            List<RaycastHit> hits = new List<RaycastHit>();
            foreach (Collider collider in Colliders(layerMask))
            {
                if (collider.Raycast(ray, out float distance) && distance <= maxDistance)
                {
                    hits.Add(new RaycastHit { point = ray.GetPoint(distance), distance = distance, collider = collider });
                }
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            RaycastHit[] hits = RaycastAll(origin, direction, maxDistance, layerMask);
            hitInfo = hits.FirstOrDefault();
            return hits.Length > 0;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
        }

        public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents, Quaternion orientation, int layerMask = DefaultRaycastLayers)
        {
            Box box = new Box(center, orientation, halfExtents);
            return Colliders(layerMask).Where(c => c is SphereCollider s ? Vector3.Distance(box.Closest(s.WorldCenter), s.WorldCenter) <= s.WorldRadius : box.Overlaps(c.WorldBox)).ToArray();
        }

        /// <summary>Only a cast of zero distance is kept here: the colliders that the box overlaps.</summary>
        public static RaycastHit[] BoxCastAll(Vector3 center, Vector3 halfExtents, Vector3 direction, Quaternion orientation, float maxDistance)
        {
            return OverlapBox(center, halfExtents, orientation).Select(c => new RaycastHit { collider = c }).ToArray();
        }

        /// <summary>One physics step: forces due now, then the enter and exit events of the overlaps.</summary>
        internal static void Step()
        {
            HashSet<(Object, Object)> now = new HashSet<(Object, Object)>();
            List<Collider> colliders = Colliders(~0).ToList();
            List<Collider2D> colliders2D = Engine.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
            foreach (Rigidbody body in Engine.Live().SelectMany(g => g.components.OfType<Rigidbody>()))
            {
                body.velocity += body.pendingAcceleration * Time.fixedDeltaTime;
                body.pendingAcceleration = Vector3.zero;
            }
            foreach (Rigidbody2D body in Engine.Live().SelectMany(g => g.components.OfType<Rigidbody2D>()))
            {
                body.velocity += body.pendingAcceleration * Time.fixedDeltaTime;
                body.pendingAcceleration = Vector2.zero;
            }
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i];
                    Collider b = colliders[j];
                    Rigidbody bodyA = a.attachedRigidbody;
                    Rigidbody bodyB = b.attachedRigidbody;
                    // Only the bodies' presence and identity are checked, not isKinematic, so a
                    // kinematic body touching a collider that has no body still gets collision
                    // messages, unlike Unity, which sends collision (not trigger) messages only
                    // when at least one body is non-kinematic.
                    if ((bodyA != null || bodyB != null) && bodyA != bodyB && a.Overlaps(b))
                    {
                        now.Add(Pair(a, b, a.id, b.id));
                    }
                }
            }
            for (int i = 0; i < colliders2D.Count; i++)
            {
                for (int j = i + 1; j < colliders2D.Count; j++)
                {
                    Collider2D a = colliders2D[i];
                    Collider2D b = colliders2D[j];
                    if ((a.attachedRigidbody != null || b.attachedRigidbody != null) && a.attachedRigidbody != b.attachedRigidbody && a.Overlaps(b))
                    {
                        now.Add(Pair(a, b, a.id, b.id));
                    }
                }
            }
            List<(Object, Object)> entered = now.Where(p => !contacts.Contains(p)).ToList();
            List<(Object, Object)> exited = contacts.Where(p => !now.Contains(p)).ToList();
            contacts = now;
            foreach (var (a, b) in entered)
            {
                Contact(a, b, "Enter");
                Contact(b, a, "Enter");
            }
            foreach (var (a, b) in exited)
            {
                // Only trigger exits are sent here: OnCollisionExit and the 2D exits never are,
                // unlike Unity, which sends them when the objects stop touching.
                if (a is Collider x && b is Collider y && x.Usable && y.Usable && (x.isTrigger || y.isTrigger))
                {
                    Contact(a, b, "Exit");
                    Contact(b, a, "Exit");
                }
            }
        }

        static (Object, Object) Pair(Object a, Object b, int idA, int idB) => idA < idB ? (a, b) : (b, a);

        static void Contact(Object self, Object other, string phase)
        {
            if (Object.IsNull(self) || Object.IsNull(other))
            {
                return;
            }
            GameObject gameObject;
            GameObject bodyObject;
            string message;
            object argument;
            if (self is Collider collider)
            {
                Collider otherCollider = (Collider)other;
                bool trigger = collider.isTrigger || otherCollider.isTrigger;
                message = trigger ? "OnTrigger" + phase : "OnCollision" + phase;
                argument = trigger ? otherCollider : new Collision { collider = otherCollider };
                gameObject = collider.gameObject;
                bodyObject = collider.attachedRigidbody?.gameObject;
            }
            else
            {
                Collider2D collider2D = (Collider2D)self;
                // Collider2D has no isTrigger in this stub, so a 2D contact always sends
                // OnCollisionEnter2D, where Unity would send OnTriggerEnter2D for a trigger.
                message = "OnCollision" + phase + "2D";
                argument = new Collision2D { collider = (Collider2D)other };
                gameObject = collider2D.gameObject;
                bodyObject = collider2D.attachedRigidbody?.gameObject;
            }
            Engine.SendTo(gameObject, message, argument);
            if (bodyObject != null && bodyObject != gameObject)
            {
                Engine.SendTo(bodyObject, message, argument);
            }
        }

        /// <summary>The object under a screen point, as Unity's mouse events find it: the nearest 3D or 2D collider.</summary>
        internal static GameObject MouseHit(Vector2 screenPoint)
        {
            Camera camera = Camera.main;
            if (camera == null)
            {
                return null;
            }
            Ray ray = camera.ScreenPointToRay(screenPoint);
            GameObject best = null;
            float bestDistance = float.PositiveInfinity;
            if (Raycast(ray, out RaycastHit hit))
            {
                best = hit.collider.gameObject;
                bestDistance = hit.distance;
            }
            foreach (Collider2D collider in Engine.Live().Where(g => g.activeInHierarchy && g.layer != 2).SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled))
            {
                float distance = (collider.transform.position.z - ray.origin.z) / ray.direction.z;
                if (distance >= 0 && distance < bestDistance && collider.Contains(ray.GetPoint(distance)))
                {
                    best = collider.gameObject;
                    bestDistance = distance;
                }
            }
            return best;
        }
    }
}
