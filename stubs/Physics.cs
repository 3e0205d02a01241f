// Stand-in for the Unity engine's physics (UnityEngine): written for this project so that its scripts run on .NET; not Unity's code.
#nullable disable
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
        FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public override string ToString() => "Origin: " + origin + ", Dir: " + direction;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point, normal;
        public float distance;
        public Rigidbody rigidbody => collider?.attachedRigidbody;
        /// <summary>The hit rigidbody's transform, or else the hit collider's.</summary>
        public Transform transform => rigidbody != null ? rigidbody.transform : collider?.transform;
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask m) => m.value;
        public static implicit operator LayerMask(int v) => new LayerMask { value = v };
    }

    public struct JointSpring { public float spring, damper, targetPosition; }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public Rigidbody rigidbody => collider.attachedRigidbody;
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
        public Vector3 relativeVelocity { get; internal set; }
    }

    /// <summary>A collider: its shape gives world bounds (for overlaps) and a ray test (for Raycast).</summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Rigidbody attachedRigidbody
        {
            get { for (var t = transform; t != null; t = t.parent) { var rb = t.gameObject.GetComponent<Rigidbody>(); if (rb != null) return rb; } return null; }
        }
        /// <summary>
        /// A collider type without its own override counts as a single point for overlaps and is
        /// never hit by rays; Unity tests each collider's real shape.
        /// </summary>
        internal virtual void WorldBounds(out Vector3 min, out Vector3 max) { min = max = transform.position; }
        internal virtual bool Cast(Vector3 o, Vector3 d, out float t, out Vector3 n) { t = 0; n = Vector3.zero; return false; }

        internal static float MaxAbs(float a, float b) => Mathf.Max(Mathf.Abs(a), Mathf.Abs(b));
        // A capsule from a to b of radius r (a sphere when a == b): world bounds and the ray's first entry.
        internal static void CapsuleBounds(Vector3 a, Vector3 b, float r, out Vector3 min, out Vector3 max)
        {
            min = new Vector3(Mathf.Min(a.x, b.x) - r, Mathf.Min(a.y, b.y) - r, Mathf.Min(a.z, b.z) - r);
            max = new Vector3(Mathf.Max(a.x, b.x) + r, Mathf.Max(a.y, b.y) + r, Mathf.Max(a.z, b.z) + r);
        }
        internal static bool CapsuleCast(Vector3 o, Vector3 d, Vector3 a, Vector3 b, float r, out float t, out Vector3 n)
        {
            t = float.PositiveInfinity; n = Vector3.zero;
            Vector3 ab = b - a; float len = ab.magnitude; Vector3 u = len > 1e-6f ? ab / len : Vector3.up;
            float s0 = Mathf.Clamp(Vector3.Dot(o - a, u), 0, len);
            if ((o - (a + u * s0)).sqrMagnitude <= r * r) return false; // a ray starting inside does not hit
            if (len > 1e-6f)
            {
                Vector3 oc = o - a, dp = d - u * Vector3.Dot(d, u), op = oc - u * Vector3.Dot(oc, u);
                float A = dp.sqrMagnitude, B = 2 * Vector3.Dot(dp, op), C = op.sqrMagnitude - r * r, disc = B * B - 4 * A * C;
                if (A > 1e-9f && disc >= 0)
                {
                    float tc = (-B - Mathf.Sqrt(disc)) / (2 * A), s = Vector3.Dot(oc + d * tc, u);
                    if (tc >= 0 && s >= 0 && s <= len) { t = tc; n = (o + d * tc - (a + u * s)).normalized; }
                }
            }
            foreach (var c in len > 1e-6f ? new[] { a, b } : new[] { a })
            {
                Vector3 oc = o - c; float bb = Vector3.Dot(oc, d), cc = oc.sqrMagnitude - r * r, disc = bb * bb - cc;
                if (disc < 0) continue;
                float ts = -bb - Mathf.Sqrt(disc);
                if (ts >= 0 && ts < t) { t = ts; n = (o + d * ts - c).normalized; }
            }
            return t < float.PositiveInfinity;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
        internal override void WorldBounds(out Vector3 min, out Vector3 max)
        {
            min = Vector3.one * float.PositiveInfinity; max = Vector3.one * float.NegativeInfinity;
            for (int i = 0; i < 8; i++)
            {
                var p = transform.TransformPoint(center + Vector3.Scale(size * 0.5f, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1)));
                min = new Vector3(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y), Mathf.Min(min.z, p.z));
                max = new Vector3(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y), Mathf.Max(max.z, p.z));
            }
        }
        internal override bool Cast(Vector3 o, Vector3 d, out float t, out Vector3 n)
        {
            // Slab test in the box's own frame (rotated, with half extents scaled by lossyScale).
            Quaternion rot = transform.rotation, inv = Quaternion.Inverse(rot);
            Vector3 s = transform.lossyScale, lo = inv * (o - transform.TransformPoint(center)), ld = inv * d;
            float[] oo = { lo.x, lo.y, lo.z }, dd = { ld.x, ld.y, ld.z }, h = { Mathf.Abs(size.x * s.x) / 2, Mathf.Abs(size.y * s.y) / 2, Mathf.Abs(size.z * s.z) / 2 };
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity; int axis = -1; float sign = 0;
            t = 0; n = Vector3.zero;
            for (int i = 0; i < 3; i++)
            {
                if (Mathf.Abs(dd[i]) < 1e-9f) { if (oo[i] < -h[i] || oo[i] > h[i]) return false; continue; }
                float t1 = (-h[i] - oo[i]) / dd[i], t2 = (h[i] - oo[i]) / dd[i], sg = -1;
                if (t1 > t2) { (t1, t2) = (t2, t1); sg = 1; }
                if (t1 > tmin) { tmin = t1; axis = i; sign = sg; }
                tmax = Mathf.Min(tmax, t2);
                if (tmin > tmax) return false;
            }
            if (axis < 0 || tmin < 0) return false; // starts inside, or the box lies behind
            t = tmin;
            n = rot * new Vector3(axis == 0 ? sign : 0, axis == 1 ? sign : 0, axis == 2 ? sign : 0);
            return true;
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        float R { get { var s = transform.lossyScale; return radius * Mathf.Max(MaxAbs(s.x, s.y), Mathf.Abs(s.z)); } }
        internal override void WorldBounds(out Vector3 min, out Vector3 max) { var c = transform.TransformPoint(center); CapsuleBounds(c, c, R, out min, out max); }
        internal override bool Cast(Vector3 o, Vector3 d, out float t, out Vector3 n) { var c = transform.TransformPoint(center); return CapsuleCast(o, d, c, c, R, out t, out n); }
    }

    public class CapsuleCollider : Collider
    {
        /// <summary>
        /// Unlike Unity's CapsuleCollider, this one has no direction setting for the x or z axis.
        /// </summary>
        public Vector3 center;
        public float radius = 0.5f, height = 2;
        internal override void WorldBounds(out Vector3 min, out Vector3 max) { Segment(this, center, radius, height, out var a, out var b, out var r); CapsuleBounds(a, b, r, out min, out max); }
        internal override bool Cast(Vector3 o, Vector3 d, out float t, out Vector3 n) { Segment(this, center, radius, height, out var a, out var b, out var r); return CapsuleCast(o, d, a, b, r, out t, out n); }
        // The capsule's world segment along its local y axis, and its world radius.
        internal static void Segment(Collider c, Vector3 center, float radius, float height, out Vector3 a, out Vector3 b, out float r)
        {
            Vector3 s = c.transform.lossyScale, mid = c.transform.TransformPoint(center), up = c.transform.rotation * Vector3.up;
            r = radius * MaxAbs(s.x, s.z);
            float half = Mathf.Max(0, height * Mathf.Abs(s.y) / 2 - r);
            a = mid - up * half; b = mid + up * half;
        }
    }

    /// <summary>A character's capsule; the scripts only look it up.</summary>
    public class CharacterController : Collider
    {
        public Vector3 center;
        public float radius = 0.5f, height = 2;
        public Vector3 velocity { get; private set; }
        /// <summary>Moves the transform by the motion; no collision is solved.</summary>
        public void Move(Vector3 motion) { transform.position += motion; velocity = motion / Time.deltaTime; }
        internal override void WorldBounds(out Vector3 min, out Vector3 max) { CapsuleCollider.Segment(this, center, radius, height, out var a, out var b, out var r); CapsuleBounds(a, b, r, out min, out max); }
        internal override bool Cast(Vector3 o, Vector3 d, out float t, out Vector3 n) { CapsuleCollider.Segment(this, center, radius, height, out var a, out var b, out var r); return CapsuleCast(o, d, a, b, r, out t, out n); }
    }

    /// <summary>A wheel: its torques drive the rigidbody it belongs to in the physics step, which sets its rpm.</summary>
    public class WheelCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f, motorTorque, brakeTorque, steerAngle;
        /// <summary>
        /// No shown code reads suspensionSpring, so it has no effect in this stub; Unity's wheel
        /// uses it for its suspension.
        /// </summary>
        public JointSpring suspensionSpring = new JointSpring { spring = 1, damper = 0, targetPosition = 0 };
        public float rpm { get; internal set; }
        internal override void WorldBounds(out Vector3 min, out Vector3 max)
        {
            var s = transform.lossyScale; var c = transform.TransformPoint(center);
            CapsuleBounds(c, c, radius * Mathf.Max(MaxAbs(s.x, s.y), Mathf.Abs(s.z)), out min, out max);
        }
    }

    public class Rigidbody : Component
    {
        Vector3 linearVelocity;
        internal Vector3 force, acceleration, impulse, velocityChange, torque; // gathered until the next physics step
        internal Vector3? movePosition;
        internal Quaternion? moveRotation;
        internal bool sleeping;
        public Vector3 angularVelocity, centerOfMass;
        public float mass = 1, drag, angularDrag = 0.05f;
        public bool useGravity = true, isKinematic;
        public RigidbodyConstraints constraints;

        public Vector3 velocity { get => linearVelocity; set { linearVelocity = value; sleeping = false; } }
        public bool freezeRotation
        {
            get => (constraints & RigidbodyConstraints.FreezeRotation) == RigidbodyConstraints.FreezeRotation;
            set => constraints = value ? constraints | RigidbodyConstraints.FreezeRotation : constraints & ~RigidbodyConstraints.FreezeRotation;
        }
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }

        public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force)
        {
            sleeping = false;
            switch (mode)
            {
                case ForceMode.Force: force += f; break;
                case ForceMode.Acceleration: acceleration += f; break;
                case ForceMode.Impulse: impulse += f; break;
                default: velocityChange += f; break;
            }
        }
        public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) => AddForce(new Vector3(x, y, z), mode);
        public void AddRelativeForce(Vector3 f, ForceMode mode = ForceMode.Force) => AddForce(transform.TransformDirection(f), mode);
        public void AddRelativeForce(float x, float y, float z, ForceMode mode = ForceMode.Force) => AddRelativeForce(new Vector3(x, y, z), mode);
        /// <summary>The force, plus the turn it gives about the centre of mass (inertia taken as the mass).</summary>
        public void AddForceAtPosition(Vector3 f, Vector3 at) { AddForce(f); torque += Vector3.Cross(at - transform.TransformPoint(centerOfMass), f); }
        public void MovePosition(Vector3 p) { movePosition = p; sleeping = false; }
        public void MoveRotation(Quaternion r) { moveRotation = r; sleeping = false; }
        /// <summary>
        /// Only this method sets the sleeping flag; unlike in Unity, a body never falls asleep on
        /// its own as it slows down.
        /// </summary>
        public void Sleep() { linearVelocity = angularVelocity = Vector3.zero; sleeping = true; }

        internal void Integrate(float dt, List<WheelCollider> wheels)
        {
            Vector3 f = force, a = acceleration, imp = impulse, dv = velocityChange, tq = torque;
            force = acceleration = impulse = velocityChange = torque = Vector3.zero;
            var mp = movePosition; var mr = moveRotation; movePosition = null; moveRotation = null;
            if (!isKinematic && !sleeping)
            {
                float m = Mathf.Max(mass, 1e-6f);
                foreach (var cf in gameObject.components)
                    if (cf is ConstantForce c && !c.destroyed && c.enabled) f += transform.TransformDirection(c.relativeForce);
                Vector3 v = linearVelocity + (f / m + a + (useGravity ? Physics.gravity : Vector3.zero)) * dt + imp / m + dv;
                angularVelocity += tq / m * dt;
                float yaw = Drive(ref v, wheels, dt, m);
                v *= Mathf.Max(0, 1 - drag * dt);
                angularVelocity *= Mathf.Max(0, 1 - angularDrag * dt);
                var c0 = constraints;
                if ((c0 & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
                if ((c0 & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
                if ((c0 & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
                if ((c0 & RigidbodyConstraints.FreezeRotationX) != 0) angularVelocity.x = 0;
                if ((c0 & RigidbodyConstraints.FreezeRotationY) != 0) { angularVelocity.y = 0; yaw = 0; }
                if ((c0 & RigidbodyConstraints.FreezeRotationZ) != 0) angularVelocity.z = 0;
                if (yaw != 0) { var turn = Quaternion.AngleAxis(yaw, transform.up); transform.rotation = turn * transform.rotation; v = turn * v; }
                linearVelocity = v;
                if (mp == null) transform.position += v * dt;
                float w = angularVelocity.magnitude;
                if (mr == null && w > 1e-6f) transform.rotation = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, angularVelocity / w) * transform.rotation;
            }
            if (mp != null) transform.position = mp.Value;
            if (mr != null) transform.rotation = mr.Value;
        }

        // Wheel torque pushes along the body's forward axis, brakes slow it without reversing, steering yaws it
        // (degrees this step, wheelbase 2.5); each wheel's rpm follows the forward speed.
        float Drive(ref Vector3 v, List<WheelCollider> wheels, float dt, float m)
        {
            // Unity's WheelCollider works through suspension and tyre friction; here none of that
            // is modelled, and wheels push the body with no ground contact.
            if (wheels == null) return 0;
            Vector3 fwd = transform.forward;
            float push = 0, brake = 0, steer = 0; int steering = 0;
            foreach (var w in wheels)
            {
                float r = Mathf.Max(w.radius, 1e-3f);
                push += w.motorTorque / r; brake += Mathf.Abs(w.brakeTorque) / r;
                if (w.steerAngle != 0) { steer += w.steerAngle; steering++; }
            }
            v += fwd * (push / m * dt);
            float speed = Vector3.Dot(v, fwd), slow = Mathf.Min(Mathf.Abs(speed), brake / m * dt);
            v -= fwd * (Mathf.Sign(speed) * slow);
            speed = Vector3.Dot(v, fwd);
            foreach (var w in wheels) w.rpm = speed / (2 * Mathf.PI * Mathf.Max(w.radius, 1e-3f)) * 60;
            return steering > 0 ? steer / steering * speed / 2.5f * dt : 0;
        }
    }

    /// <summary>
    /// Only relativeForce exists here; Unity's ConstantForce also has force, torque and
    /// relativeTorque.
    /// </summary>
    public class ConstantForce : Behaviour
    {
        /// <summary>A force in the object's own axes, added in each physics step.</summary>
        public Vector3 relativeForce;
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2); // everything but "Ignore Raycast"
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static readonly HashSet<(Collider a, Collider b, bool trigger)> touching = new HashSet<(Collider, Collider, bool)>();

        internal static void Reset() { gravity = new Vector3(0, -9.81f, 0); touching.Clear(); }

        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) =>
            Raycast(ray.origin, ray.direction, out hit, maxDistance, layerMask);

        /// <summary>The nearest enabled collider (triggers too) on an active object in the mask that the ray enters within maxDistance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            hit = default;
            Vector3 d = direction.normalized;
            if (d == Vector3.zero) return false;
            float best = maxDistance;
            foreach (var c in Host.Live<Collider>())
            {
                if (!c.enabled || ((1 << c.gameObject.layer) & layerMask) == 0) continue;
                if (c.Cast(origin, d, out float t, out Vector3 n) && t <= best)
                {
                    best = t;
                    hit = new RaycastHit { collider = c, distance = t, point = origin + d * t, normal = n };
                }
            }
            return hit.collider != null;
        }

        /// <summary>
        /// Touching is judged from axis-aligned world bounds only, so spheres, capsules and rotated
        /// boxes count as touching when their bounds overlap even where the shapes do not, unlike
        /// Unity's exact contact tests.
        /// </summary>
        static bool Overlap(Collider a, Collider b)
        {
            a.WorldBounds(out var amin, out var amax); b.WorldBounds(out var bmin, out var bmax);
            return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
        }

        // A message goes to the collider's object and, if it differs, to its rigidbody's object.
        static void Send(Collider c, string message, object arg)
        {
            var rb = c.attachedRigidbody;
            foreach (var g in new[] { c.gameObject, rb != null && rb.gameObject != c.gameObject ? rb.gameObject : null })
                if (g != null && g.activeInHierarchy) Host.CallOn(g, message, arg);
        }

        static Vector3 VelocityOf(Collider c) { var rb = c.attachedRigidbody; return rb != null ? rb.velocity : Vector3.zero; }

        /// <summary>
        /// Solid contacts only send OnCollisionEnter; Unity also sends OnCollisionStay and
        /// OnCollisionExit, which never arrive in this stub.
        /// </summary>
        static void Contact(Collider a, Collider b, bool trigger, string phase)
        {
            if (trigger) { Send(a, "OnTrigger" + phase, b); Send(b, "OnTrigger" + phase, a); }
            else if (phase == "Enter")
            {
                Send(a, "OnCollisionEnter", new Collision { collider = b, relativeVelocity = VelocityOf(a) - VelocityOf(b) });
                Send(b, "OnCollisionEnter", new Collision { collider = a, relativeVelocity = VelocityOf(b) - VelocityOf(a) });
            }
        }

        /// <summary>One fixed step: bodies move, wheels drive, then overlaps send trigger and collision messages.</summary>
        internal static void Step(float dt)
        {
            // Contacts never push bodies apart or stop them; overlaps only send messages, where
            // Unity's solver resolves the collision.
            var wheels = new Dictionary<Rigidbody, List<WheelCollider>>();
            foreach (var w in Host.Live<WheelCollider>())
            {
                var rb = w.attachedRigidbody;
                if (w.enabled && rb != null) { if (!wheels.TryGetValue(rb, out var list)) wheels[rb] = list = new List<WheelCollider>(); list.Add(w); }
            }
            foreach (var rb in Host.Live<Rigidbody>()) rb.Integrate(dt, wheels.TryGetValue(rb, out var ws) ? ws : null);

            var live = Host.Live<Collider>().FindAll(c => c.enabled);
            var now = new HashSet<(Collider, Collider, bool)>();
            // Every pair is tested whatever its layers are; Unity's layer collision matrix is not
            // applied.
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider a = live[i], b = live[j];
                    if (a.gameObject == b.gameObject) continue;
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if (ra != null && ra == rb) continue;
                    // Trigger pairs are kept with no rigidbody on either side, and collision pairs
                    // need only a rigidbody of any kind, kinematic or not, or a
                    // CharacterController. Unity sends trigger messages only when one side has a
                    // rigidbody, and collision messages only when at least one side is a
                    // non-kinematic rigidbody. A CharacterController there gets
                    // OnControllerColliderHit instead of OnCollisionEnter.
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (!trigger && ra == null && rb == null && !(a is CharacterController) && !(b is CharacterController)) continue;
                    if (Overlap(a, b)) now.Add(touching.Contains((b, a, trigger)) ? (b, a, trigger) : (a, b, trigger));
                }
            var before = new HashSet<(Collider a, Collider b, bool trigger)>(touching);
            touching.Clear();
            foreach (var p in now) touching.Add(p);
            foreach (var p in before) if (!now.Contains(p)) Contact(p.a, p.b, p.trigger, "Exit");
            foreach (var p in now) Contact(p.Item1, p.Item2, p.Item3, before.Contains(p) ? "Stay" : "Enter");
        }
    }
}
