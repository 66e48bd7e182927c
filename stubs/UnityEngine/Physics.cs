// Stand-in for the Unity engine's physics: Rigidbody, Collider, BoxCollider, CapsuleCollider and
// Collision. Bodies move by their velocity, gravity and forces; overlapping boxes (seen from the
// front, as the game is 2D) send OnTriggerEnter/Stay/Exit or OnCollisionEnter/Stay/Exit; a body
// that comes down onto a solid collider stops on its top (onto another body only from above, and
// nothing rests on a capsule's round top: it slides off), and one that runs into another body's
// side stops there. Nothing more physical than that.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        [SerializeField] Vector3 velocityField;
        public float mass = 1;
        public float drag;
        public bool useGravity = true;
        public bool isKinematic;
        internal Vector3 force;
        bool sleeping;

        public Vector3 velocity { get { return velocityField; } set { velocityField = value; sleeping = false; } }
        public void AddForce(Vector3 f) { force = force + f; sleeping = false; }
        public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
        public bool IsSleeping() { return sleeping; }
        public void WakeUp() { sleeping = false; }

        internal void Integrate(float dt)
        {
            if (isKinematic) { force = Vector3.zero; return; }
            Vector3 v = velocityField + force * (dt / mass);
            if (useGravity) v.y += Physics.gravity * dt;
            v = v * (1 / (1 + drag * dt));
            force = Vector3.zero;
            velocityField = v;
            transform.position = transform.position + v * dt;
        }

        internal void Settle() { if (velocityField.magnitude < 0.001f) sleeping = true; }
    }

    public class Collider : Component
    {
        [SerializeField] bool enabledField = true;
        public bool isTrigger;
        public bool enabled { get { return enabledField; } set { enabledField = value; } }

        internal virtual Bounds LocalBox() { return new Bounds(Vector3.zero, Vector3.one); }

        /// <summary>The box seen from the front, in world units.</summary>
        internal Bounds WorldBox()
        {
            Bounds b = LocalBox();
            Vector3 s = transform.lossyScale;
            Vector3 size = Vector3.Scale(b.size, s);
            return new Bounds(transform.position + Vector3.Scale(b.center, s), new Vector3(Math.Abs(size.x), Math.Abs(size.y), Math.Abs(size.z)));
        }

        internal Rigidbody AttachedBody()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                Rigidbody r = t.GetComponent<Rigidbody>();
                if (r != null) return r;
            }
            return null;
        }
    }

    public class BoxCollider : Collider
    {
        [SerializeField] Vector3 centerField;
        [SerializeField] Vector3 sizeField = Vector3.one;
        public Vector3 center { get { return centerField; } set { centerField = value; } }
        public Vector3 size { get { return sizeField; } set { sizeField = value; } }
        internal override Bounds LocalBox() { return new Bounds(centerField, sizeField); }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2;
        internal override Bounds LocalBox() { return new Bounds(center, new Vector3(radius * 2, Math.Max(height, radius * 2), radius * 2)); }
    }

    public class Collision
    {
        internal Collider other;
        public Collider collider { get { return other; } }
        public GameObject gameObject { get { Rigidbody r = other.AttachedBody(); return r != null ? r.gameObject : other.gameObject; } }
    }

    public static class Physics
    {
        public static float gravity = -9.81f;
        /// <summary>How far below a top a body's foot may be and still be put on it.</summary>
        public static float stepHeight = 0.45f;
        const float touch = 0.01f;
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        internal static void Step(float dt)
        {
            List<Component> live = Engine.LiveComponents();
            List<Collider> colliders = new List<Collider>();
            foreach (Component c in live) if (c is Collider && ((Collider)c).enabled) colliders.Add((Collider)c);
            foreach (Component c in live)
            {
                Rigidbody body = c as Rigidbody;
                // A body at rest still falls once what held it up has gone, as Unity wakes it.
                if (body == null) continue;
                float footBefore = Foot(body, colliders);
                body.Integrate(dt);
                if (!body.isKinematic) Land(body, colliders, footBefore);
                if (!body.isKinematic) Block(body, colliders);
                body.Settle();
            }
            Contacts(colliders);
        }

        /// <summary>Whether a solid collider lies along the ray within that distance, seen from the
        /// front; a collider the ray starts in does not count.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, float distance)
        {
            foreach (Component c in Engine.LiveComponents())
            {
                Collider col = c as Collider;
                if (col == null || !col.enabled || col.isTrigger) continue;
                Bounds b = col.WorldBox();
                if (Inside(b, origin)) continue;
                for (float t = 0; t <= distance; t += 0.02f)
                    if (Inside(b, origin + direction * t)) return true;
                if (Inside(b, origin + direction * distance)) return true;
            }
            return false;
        }

        static bool Inside(Bounds b, Vector3 p) { return p.x >= b.min.x && p.x <= b.max.x && p.y >= b.min.y && p.y <= b.max.y; }

        static float Foot(Rigidbody body, List<Collider> colliders)
        {
            float foot = float.MaxValue;
            foreach (Collider c in colliders)
                if (!c.isTrigger && c.AttachedBody() == body) foot = Math.Min(foot, c.WorldBox().min.y);
            return foot;
        }

        /// <summary>Puts a body that came down onto a solid collider on its top.</summary>
        static void Land(Rigidbody body, List<Collider> colliders, float footBefore)
        {
            if (footBefore == float.MaxValue || body.velocity.y > 0) return;
            foreach (Collider own in colliders)
            {
                if (own.isTrigger || own.AttachedBody() != body) continue;
                float slide = 0;
                bool landed = false;
                foreach (Collider other in colliders)
                {
                    if (other.isTrigger || other.AttachedBody() == body) continue;
                    Bounds a = own.WorldBox(), b = other.WorldBox();
                    if (a.max.x <= b.min.x || a.min.x >= b.max.x) continue;
                    float top = b.max.y;
                    // Onto another body only from above: its side stops a body (Block).
                    if (a.min.y < top && footBefore >= top - (other.AttachedBody() != null ? touch : stepHeight) && a.max.y > top)
                    {
                        if (other is CapsuleCollider)
                        {
                            // Nothing rests on a capsule's round top: unless something else holds
                            // the body up, it slides off to its side.
                            slide = a.center.x < b.center.x ? b.min.x - a.max.x - 2 * touch : b.max.x - a.min.x + 2 * touch;
                            continue;
                        }
                        landed = true;
                        body.transform.position = body.transform.position + new Vector3(0, top - a.min.y, 0);
                        Vector3 v = body.velocity;
                        v.y = 0;
                        body.velocity = v;
                    }
                }
                if (!landed) body.transform.position = body.transform.position + new Vector3(slide, 0, 0);
            }
        }

        /// <summary>Stops a body that moves sideways into another body's solid collider at its side.</summary>
        static void Block(Rigidbody body, List<Collider> colliders)
        {
            float vx = body.velocity.x;
            if (vx == 0) return;
            foreach (Collider own in colliders)
            {
                if (own.isTrigger || own.AttachedBody() != body) continue;
                foreach (Collider other in colliders)
                {
                    Rigidbody otherBody = other.AttachedBody();
                    if (other.isTrigger || otherBody == null || otherBody == body) continue;
                    Bounds a = own.WorldBox(), b = other.WorldBox();
                    if (a.min.y >= b.max.y - touch || b.min.y >= a.max.y - touch) continue;
                    float push = 0;
                    if (vx > 0 && a.max.x > b.min.x && a.center.x < b.center.x) push = b.min.x - a.max.x;
                    else if (vx < 0 && a.min.x < b.max.x && a.center.x > b.center.x) push = b.max.x - a.min.x;
                    if (push != 0) body.transform.position = body.transform.position + new Vector3(push, 0, 0);
                }
            }
        }

        static bool Overlap(Bounds a, Bounds b)
        {
            return a.min.x < b.max.x + touch && b.min.x < a.max.x + touch && a.min.y < b.max.y + touch && b.min.y < a.max.y + touch;
        }

        static void Contacts(List<Collider> colliders)
        {
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    Rigidbody ra = a.AttachedBody(), rb = b.AttachedBody();
                    if ((ra == null && rb == null) || ra == rb) continue;
                    if (Overlap(a.WorldBox(), b.WorldBox())) now.Add(a.id < b.id ? (a, b) : (b, a));
                }
            foreach ((Collider, Collider) pair in now)
                Send(pair.Item1, pair.Item2, contacts.Contains(pair) ? "Stay" : "Enter");
            foreach ((Collider, Collider) pair in contacts)
                if (!now.Contains(pair) && Live(pair.Item1) && Live(pair.Item2)) Send(pair.Item1, pair.Item2, "Exit");
            contacts = now;
        }

        static bool Live(Collider c) { return c != null && c.enabled && Engine.IsLive(c.gameObject); }

        static void Send(Collider a, Collider b, string phase)
        {
            bool trigger = a.isTrigger || b.isTrigger;
            Deliver(a, b, trigger, phase);
            if (a != null && b != null) Deliver(b, a, trigger, phase);
        }

        /// <summary>The message goes to the collider's object and to the object of its body.</summary>
        static void Deliver(Collider self, Collider other, bool trigger, string phase)
        {
            if (self == null || other == null) return;
            object arg = trigger ? (object)other : new Collision { other = other };
            string message = (trigger ? "OnTrigger" : "OnCollision") + phase;
            Engine.Notify(self.gameObject, message, arg);
            Rigidbody body = self.AttachedBody();
            if (body != null && body.gameObject != self.gameObject) Engine.Notify(body.gameObject, message, arg);
        }
    }
}
