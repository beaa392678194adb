// Stand-in for Unity's physics, not Unity's code: ray casts against box and sphere colliders
// (axis-aligned, unscaled) and bodies that move by their velocity. No gravity and no contacts: the
// host sends the collision and trigger callbacks.
using System;
using System.Linq;

namespace UnityEngine {

    public static class Physics {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);

        /// <summary>
        /// The nearest enabled collider of an active object that the ray enters; a collider that
        /// holds the origin is not hit.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
            hitInfo = default;
            var dir = direction.normalized;
            foreach (var c in Engine.ActiveComponents().OfType<Collider>().Where(c => c.enabled)) {
                float d = c.Entry(origin, dir);
                if (d > 0 && d <= maxDistance && (hitInfo.collider == null || d < hitInfo.distance)) {
                    hitInfo = new RaycastHit { collider = c, point = origin + dir * d, distance = d };
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class Collider : Component {
        public bool enabled { get; set; } = true;

        /// <summary>
        /// Distance along the ray to where it enters; not positive when it misses or starts inside.
        /// </summary>
        internal virtual float Entry(Vector3 origin, Vector3 direction) => -1;
    }

    public class BoxCollider : Collider {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = new Vector3(1, 1, 1);

        internal override float Entry(Vector3 origin, Vector3 direction) {
            var c = transform.position + center;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++) {
                float a = (c[i] - size[i] / 2 - origin[i]) / direction[i], b = (c[i] + size[i] / 2 - origin[i]) / direction[i];
                near = Math.Max(near, Math.Min(a, b));
                far = Math.Min(far, Math.Max(a, b));
            }
            return near <= far ? near : -1;
        }
    }

    public class SphereCollider : Collider {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;

        internal override float Entry(Vector3 origin, Vector3 direction) {
            var m = origin - (transform.position + center);
            float b = Vector3.Dot(m, direction), disc = b * b - Vector3.Dot(m, m) + radius * radius;
            return disc < 0 ? -1 : -b - (float)Math.Sqrt(disc);
        }
    }

    /// <summary>
    /// Made by the host for OnCollisionEnter.
    /// </summary>
    public class Collision {
        public Collision(Collider collider) {
            this.collider = collider;
        }

        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
    }

    public enum ForceMode { Force, Acceleration }

    /// <summary>
    /// Mass 1, so Force and Acceleration act alike: applied over the next frame.
    /// </summary>
    public class Rigidbody : Component {
        Vector3 force, torque;
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float maxAngularVelocity { get; set; } = 7;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) {
            this.force += force;
        }

        public void AddRelativeTorque(Vector3 torque, ForceMode mode = ForceMode.Force) {
            this.torque += transform.rotation * torque;
        }

        internal override void Simulate() {
            velocity += force * Time.deltaTime;
            angularVelocity += torque * Time.deltaTime;
            if (angularVelocity.magnitude > maxAngularVelocity) angularVelocity = angularVelocity.normalized * maxAngularVelocity;
            force = torque = new Vector3(0, 0, 0);
            transform.position += velocity * Time.deltaTime;
        }
    }
}
