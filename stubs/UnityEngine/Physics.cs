// Stand-in for the Unity engine's physics: colliders, contacts, raycasts, rigidbodies and the
// camera's screen rays. Shapes are axis-aligned boxes and spheres placed by the transform's
// position (rotation and scale are not applied); there is no gravity and no collision response.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.AI;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        /// <summary>The point of the shape nearest to p (p itself when inside).</summary>
        internal virtual Vector3 Closest(Vector3 p) => transform.position;
        /// <summary>Distance along the ray to where it enters the shape; negative for none.</summary>
        internal virtual float Cast(Ray ray) => -1;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal Vector3 Min => transform.position + center - size / 2;
        internal Vector3 Max => transform.position + center + size / 2;

        internal override Vector3 Closest(Vector3 p)
        {
            Vector3 a = Min, b = Max;
            return new Vector3(Mathf.Clamp(p.x, a.x, b.x), Mathf.Clamp(p.y, a.y, b.y), Mathf.Clamp(p.z, a.z, b.z));
        }

        internal override float Cast(Ray ray)
        {
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float o = Axis(ray.origin, i), d = Axis(ray.direction, i), lo = Axis(Min, i), hi = Axis(Max, i);
                if (Math.Abs(d) < 1e-8f) { if (o < lo || o > hi) return -1; continue; }
                near = Math.Max(near, Math.Min((lo - o) / d, (hi - o) / d));
                far = Math.Min(far, Math.Max((lo - o) / d, (hi - o) / d));
            }
            return far >= near ? near : -1;
        }

        static float Axis(Vector3 v, int i) => i == 0 ? v.x : i == 1 ? v.y : v.z;
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        internal Vector3 Center => transform.position + center;

        internal override Vector3 Closest(Vector3 p)
        {
            Vector3 d = p - Center;
            return d.magnitude <= radius ? p : Center + d.normalized * radius;
        }

        internal override float Cast(Ray ray)
        {
            Vector3 oc = ray.origin - Center;
            float b = Vector3.Dot(oc, ray.direction), disc = b * b - oc.sqrMagnitude + radius * radius;
            return disc < 0 ? -1 : -b - (float)Math.Sqrt(disc);
        }
    }

    public class Collider2D : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision
    {
        public GameObject gameObject;
        public Collider collider;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public bool useGravity = true;
        public bool isKinematic;

        /// <summary>Changes the velocity by force / mass at once; a kinematic body ignores it.</summary>
        public void AddForce(Vector3 force)
        {
            // In this stub the whole force / mass is added at once, as for an impulse, unlike
            // Unity's default ForceMode.Force, which applies force times the fixed time step over
            // mass in the next physics step.
            if (!isKinematic) velocity += force / mass;
        }

        /// <summary>
        /// Pushes away from the centre, as if it were upwardsModifier lower, with a force that falls
        /// linearly to 0 at the radius; nothing past the radius.
        /// </summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
            float distance = Vector3.Distance(transform.position, explosionPosition);
            if (distance > explosionRadius) return;
            Vector3 dir = (transform.position - (explosionPosition - Vector3.up * upwardsModifier)).normalized;
            AddForce(dir * explosionForce * (1 - distance / explosionRadius));
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
    }

    public static class Physics
    {
        static List<(Component a, Component b)> contacts = new List<(Component, Component)>();

        static IEnumerable<T> Live<T>() =>
            Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<T>());
        static List<Collider> Colliders() => Live<Collider>().Where(c => c.enabled).ToList();

        /// <summary>
        /// Moves non-kinematic bodies by their velocity and agents toward their destinations, then
        /// sends the messages of the contacts that began or ended.
        /// </summary>
        internal static void Step(float dt)
        {
            foreach (Rigidbody r in Live<Rigidbody>())
                if (!r.isKinematic) r.transform.position += r.velocity * dt;
            foreach (NavMeshAgent agent in Live<NavMeshAgent>()) agent.Walk(dt);

            var now = new List<(Component a, Component b)>();
            List<Collider> cs = Colliders();
            for (int i = 0; i < cs.Count; i++)
                for (int j = i + 1; j < cs.Count; j++)
                    if (cs[i].gameObject != cs[j].gameObject && Touch(cs[i], cs[j])) now.Add((cs[i], cs[j]));
            List<BoxCollider2D> flat = Live<BoxCollider2D>().Where(c => c.enabled).ToList();
            for (int i = 0; i < flat.Count; i++)
                for (int j = i + 1; j < flat.Count; j++)
                    if (flat[i].gameObject != flat[j].gameObject && Touch2D(flat[i], flat[j])) now.Add((flat[i], flat[j]));

            List<(Component a, Component b)> was = contacts;
            contacts = now;
            foreach (var p in now.Where(p => !In(was, p))) Contact(p.a, p.b, "Enter");
            foreach (var p in was.Where(p => !In(now, p))) Contact(p.a, p.b, "Exit");
        }

        static bool In(List<(Component a, Component b)> list, (Component a, Component b) p) =>
            list.Any(q => ReferenceEquals(q.a, p.a) && ReferenceEquals(q.b, p.b) || ReferenceEquals(q.a, p.b) && ReferenceEquals(q.b, p.a));

        static void Contact(Component a, Component b, string phase)
        {
            if (a is Collider2D a2 && b is Collider2D b2)
            {
                // Unlike Unity, no Rigidbody2D is needed on either object for these trigger
                // messages.
                if (!a2.isTrigger && !b2.isTrigger) return;
                Send(a, "OnTrigger" + phase + "2D", b);
                Send(b, "OnTrigger" + phase + "2D", a);
            }
            else if (a is Collider ca && b is Collider cb)
            {
                // Trigger messages here need no Rigidbody on either object, unlike Unity, which
                // sends them only when one of the two has one; Stay messages are never sent.
                if (ca.isTrigger || cb.isTrigger)
                {
                    Send(a, "OnTrigger" + phase, b);
                    Send(b, "OnTrigger" + phase, a);
                }
                else if (phase == "Enter" && (a.gameObject.GetComponent<Rigidbody>() || b.gameObject.GetComponent<Rigidbody>()))
                {
                    // Only Enter is sent; Unity also sends OnCollisionStay and OnCollisionExit,
                    // which this stub never does.
                    Send(a, "OnCollisionEnter", new Collision { gameObject = b.gameObject, collider = cb });
                    Send(b, "OnCollisionEnter", new Collision { gameObject = a.gameObject, collider = ca });
                }
            }
        }

        /// <summary>The message goes to each enabled behaviour of the object, if the object is live.</summary>
        static void Send(Component to, string message, object arg)
        {
            if (to.destroyed || !to.gameObject.activeInHierarchy) return;
            // Only enabled behaviours get the message here, unlike Unity, which sends collision
            // and trigger messages to disabled behaviours too.
            foreach (MonoBehaviour m in to.gameObject.GetComponents<MonoBehaviour>())
                if (m.enabled) Engine.Call(m, message, arg);
        }

        static bool Touch(Collider a, Collider b)
        {
            if (a is SphereCollider s) return Vector3.Distance(b.Closest(s.Center), s.Center) <= s.radius;
            if (b is SphereCollider) return Touch(b, a);
            return a is BoxCollider x && b is BoxCollider y && x.Min.x <= y.Max.x && y.Min.x <= x.Max.x
                    && x.Min.y <= y.Max.y && y.Min.y <= x.Max.y && x.Min.z <= y.Max.z && y.Min.z <= x.Max.z;
        }

        static bool Touch2D(BoxCollider2D a, BoxCollider2D b)
        {
            Vector3 d = a.transform.position - b.transform.position;
            return Math.Abs(d.x) <= (a.size.x + b.size.x) / 2 && Math.Abs(d.y) <= (a.size.y + b.size.y) / 2;
        }

        public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray, out hit, float.PositiveInfinity);

        /// <summary>The nearest enabled collider the ray enters within maxDistance (triggers too).</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = default;
            float best = maxDistance;
            foreach (Collider c in Colliders())
            {
                float t = c.Cast(ray);
                if (t < 0 || t > best) continue;
                best = t;
                hit = new RaycastHit { collider = c, distance = t, point = ray.origin + ray.direction * t };
            }
            return hit.collider != null;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            Colliders().Where(c => Vector3.Distance(c.Closest(position), position) <= radius).ToArray();
    }

    public class Camera : Behaviour
    {
        /// <summary>Vertical, in degrees.</summary>
        public float fieldOfView = 60;

        /// <summary>The first active, enabled camera tagged MainCamera.</summary>
        public static Camera main =>
            Engine.Objects.Where(g => g.activeInHierarchy && g.tag == "MainCamera")
                .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        /// <summary>A ray from the camera through a point of the Screen.width x Screen.height screen.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            float x = (2 * position.x / Screen.width - 1) * tan * Screen.width / Screen.height;
            float y = (2 * position.y / Screen.height - 1) * tan;
            // The ray starts at the camera's position here, while Unity starts it on the near clip
            // plane.
            return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1));
        }
    }
}
