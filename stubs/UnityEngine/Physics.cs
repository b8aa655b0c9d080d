// Plain stand-in for the Unity engine's physics and path-finding: axis-aligned colliders
// (SphereCollider, BoxCollider, CharacterController, which solid colliders stop), Physics.Raycast,
// trigger messages, a door HingeJoint, a NavMeshAgent that walks straight to its destination, and
// a pinhole Camera.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 center;

        internal Vector3 Center { get { return transform.position + transform.rotation * center; } }
        internal virtual Vector3 Extents { get { return Vector3.zero; } }

        internal bool Overlaps(Collider other)
        {
            // Extents stay on the world axes whatever the transform's rotation, so a turned box is
            // tested as if it were unturned. Unity's box colliders turn with their transform.
            Vector3 d = Center - other.Center, e = Extents + other.Extents;
            return Math.Abs(d.x) <= e.x && Math.Abs(d.y) <= e.y && Math.Abs(d.z) <= e.z;
        }

        internal virtual bool Contains(Vector3 point)
        {
            Vector3 d = point - Center, e = Extents;
            return Math.Abs(d.x) < e.x && Math.Abs(d.y) < e.y && Math.Abs(d.z) < e.z;
        }

        /// <summary>The distance along the ray to the box's surface, or -1 when it misses.</summary>
        internal virtual float Cast(Vector3 origin, Vector3 direction)
        {
            Vector3 c = Center, e = Extents;
            float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
            float[] min = { c.x - e.x, c.y - e.y, c.z - e.z }, max = { c.x + e.x, c.y + e.y, c.z + e.z };
            float near = 0, far = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < min[i] || o[i] > max[i]) return -1;
                    continue;
                }
                float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
                if (near > far) return -1;
            }
            return near;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
        internal override Vector3 Extents { get { return size * 0.5f; } }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override Vector3 Extents { get { return new Vector3(radius, radius, radius); } }
        internal override bool Contains(Vector3 point) { return Vector3.Distance(point, Center) < radius; }

        internal override float Cast(Vector3 origin, Vector3 direction)
        {
            var oc = origin - Center;
            float b = Vector3.Dot(oc, direction), disc = b * b - Vector3.Dot(oc, oc) + radius * radius;
            if (disc < 0) return -1;
            float t = -b - (float)Math.Sqrt(disc);
            return t >= 0 ? t : -1;
        }
    }

    /// <summary>An upright box of the controller's radius and height; velocity is its movement over the last frame.</summary>
    public class CharacterController : Collider
    {
        public float radius = 0.5f, height = 2;
        Vector3 last;
        bool tracked;

        public Vector3 velocity { get; private set; }
        internal override Vector3 Extents { get { return new Vector3(radius, height / 2, radius); } }

        /// <summary>Moves unless that runs into a solid collider; a hinged door gives way.</summary>
        public void Move(Vector3 motion)
        {
            var from = transform.position;
            var before = Physics.Live<Collider>().Where(Overlaps).ToList();
            // On any new overlap with a solid collider the position goes back to where it started.
            // Unity's CharacterController slides along what it hits.
            transform.position += motion;
            foreach (var c in Physics.Live<Collider>())
                if (!c.isTrigger && c.transform != transform && c.transform.parent != transform && c.GetComponent<HingeJoint>() == null
                    && Overlaps(c) && !before.Contains(c))
                    transform.position = from;
        }

        internal void Track()
        {
            var p = transform.position;
            velocity = tracked ? (p - last) * (1 / Engine.FrameTime) : Vector3.zero;
            last = p;
            tracked = true;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Vector3 point;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static List<T> Live<T>() { return Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList(); }

        /// <summary>The nearest collider on the mask that the ray reaches, triggers and colliders it starts inside left out.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = new RaycastHit();
            var dir = direction.normalized;
            foreach (var c in Live<Collider>())
            {
                // Triggers are never hit here. In Unity, raycasts hit triggers by default.
                if (c.isTrigger || (layerMask & 1 << c.gameObject.layer) == 0 || c.Contains(origin)) continue;
                float d = c.Cast(origin, dir);
                if (d >= 0 && d <= maxDistance && (hitInfo.collider == null || d < hitInfo.distance))
                    hitInfo = new RaycastHit { collider = c, distance = d, point = origin + dir * d };
            }
            return hitInfo.collider != null;
        }

        /// <summary>One physics step: controllers' velocities, hinges, agents, then trigger enter and exit messages.</summary>
        internal static void Simulate()
        {
            var all = Live<Collider>();
            foreach (var c in all.OfType<CharacterController>()) c.Track();
            foreach (var h in Live<HingeJoint>()) h.Swing(all);
            foreach (var a in Live<NavMeshAgent>()) if (a.enabled) a.Move();
            var now = new HashSet<(Collider, Collider)>();
            foreach (var t in all.Where(c => c.isTrigger))
                foreach (var o in all.Where(c => !c.isTrigger && c.gameObject != t.gameObject && t.Overlaps(c)))
                    now.Add((t, o));
            foreach (var p in now.Where(p => !touching.Contains(p)).ToList()) p.Item1.gameObject.Notify("OnTriggerEnter", p.Item2);
            foreach (var p in touching.Where(p => !now.Contains(p) && p.Item1 && p.Item2).ToList()) p.Item1.gameObject.Notify("OnTriggerExit", p.Item2);
            touching.Clear();
            touching.UnionWith(now);
        }
    }

    /// <summary>A plain door hinge: while a CharacterController touches the object's collider it swings open
    /// about its up axis, 90 degrees a second up to 90; left free, it swings shut.</summary>
    public class HingeJoint : Component
    {
        float angle;
        Quaternion closed;
        bool placed;

        internal void Swing(List<Collider> all)
        {
            if (!placed) closed = transform.localRotation;
            placed = true;
            var own = GetComponent<Collider>();
            bool pushed = all.OfType<CharacterController>().Any(own.Overlaps);
            angle = Mathf.Clamp(angle + (pushed ? 90 : -90) * Engine.FrameTime, 0, 90);
            transform.localRotation = closed * Quaternion.Euler(0, angle, 0);
        }
    }

    /// <summary>Plain path-finding: a straight path to the destination, walked at speed.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f, stoppingDistance;
        public Vector3 velocity;
        Vector3 destination;
        bool stopped;

        public bool hasPath { get; private set; }
        public bool pathPending { get { return false; } }
        public float remainingDistance { get { return hasPath ? Vector3.Distance(transform.position, destination) : 0; } }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = true;
            return true;
        }

        public void Stop() { stopped = true; }
        public void ResetPath() { hasPath = false; }

        public bool Warp(Vector3 newPosition)
        {
            transform.position = newPosition;
            return true;
        }

        internal void Move()
        {
            if (stopped || !hasPath) return;
            var to = destination - transform.position;
            float left = to.magnitude, step = Math.Min(speed * Engine.FrameTime, left);
            velocity = Vector3.zero;
            if (step > 0)
            {
                transform.position += to * (step / left);
                velocity = to * (speed / left);
                var flat = Vector3.ProjectOnPlane(to, Vector3.up);
                if (flat.sqrMagnitude > 0) transform.rotation = Quaternion.LookRotation(flat);
            }
            if (remainingDistance <= stoppingDistance)
            {
                hasPath = false;
                velocity = Vector3.zero;
            }
        }
    }
}

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is a fixed 1280 by 720. Unity reports the current window's size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    /// <summary>A plain pinhole camera: fieldOfView degrees from the bottom of the screen to its top.</summary>
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        /// <summary>
        /// This returns the first camera on an active object, whether or not it is enabled and
        /// whatever its tag. Unity returns the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main { get { return (Camera)FindObjectOfType(typeof(Camera)); } }

        /// <summary>The direction through a pixel, in the camera's space, one unit deep.</summary>
        Vector3 Through(Vector3 pixel)
        {
            float focal = Screen.height / 2f / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            return new Vector3((pixel.x - Screen.width / 2f) / focal, (pixel.y - Screen.height / 2f) / focal, 1);
        }

        public Ray ScreenPointToRay(Vector3 position) { return new Ray(transform.position, transform.rotation * Through(position)); }

        /// <summary>The point under the pixel at depth position.z in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) { return transform.position + transform.rotation * (Through(position) * position.z); }
    }
}
