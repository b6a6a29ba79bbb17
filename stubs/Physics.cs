// Stand-in for Unity's physics and camera: colliders are axis-aligned boxes around their objects
// (the scene may set their size), raycasts take the nearest box hit, contacts are found each frame
// from overlaps, a Rigidbody moves by its velocity, and Camera.ScreenPointToRay is plain: a screen
// point maps to a point in front of the camera, the ray runs forward.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;

        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
        internal virtual Vector3 HalfSize { get { return Vector3.one * 0.5f; } }
        internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
        internal void Box(out Vector3 min, out Vector3 max)
        {
            Vector3 c = transform.position + transform.rotation * center;
            // The box stays axis-aligned, and its half size ignores rotation and scale, unlike
            // Unity, where a collider turns and scales with its transform.
            min = c - HalfSize;
            max = c + HalfSize;
        }
        internal bool Overlaps(Collider o)
        {
            Vector3 a0, a1, b0, b1;
            Box(out a0, out a1);
            o.Box(out b0, out b1);
            return a0.x < b1.x && a1.x > b0.x && a0.y < b1.y && a1.y > b0.y && a0.z < b1.z && a1.z > b0.z;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal override Vector3 HalfSize { get { return size * 0.5f; } }
    }

    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
        public float height = 2f;
        /// <summary>
        /// A capsule counts as the box around it, so its rounded ends are solid corners, unlike
        /// Unity's true capsule shape.
        /// </summary>
        internal override Vector3 HalfSize { get { return new Vector3(radius, Math.Max(height / 2, radius), radius); } }
    }

    /// <summary>Move shifts the object; a collider in the way blocks it and is reported to
    /// OnControllerColliderHit.</summary>
    public class CharacterController : Collider
    {
        public float radius = 0.5f;
        public float height = 2f;
        internal override Vector3 HalfSize { get { return new Vector3(radius, Math.Max(height / 2, radius), radius); } }

        public void Move(Vector3 motion)
        {
            if (!Live) return;
            Vector3 from = transform.position;
            transform.position = from + motion;
            List<Collider> hits = new List<Collider>();
            foreach (Collider c in World.Colliders())
                if (!c.isTrigger && !Below(c.transform) && Overlaps(c)) hits.Add(c);
            // Any blocking overlap cancels the whole move, unlike Unity's CharacterController,
            // which slides along what it hits and keeps the free part of the motion.
            if (hits.Count > 0) transform.position = from;
            foreach (Collider c in hits)
                World.Deliver(gameObject, "OnControllerColliderHit", new ControllerColliderHit(c));
        }

        bool Below(Transform t)
        {
            for (; t != null; t = t.parent)
                if (t == transform) return true;
            return false;
        }
    }

    public class ControllerColliderHit
    {
        internal ControllerColliderHit(Collider collider) { this.collider = collider; }
        public Collider collider { get; private set; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public class Collision
    {
        internal Collision(Collider other) { collider = other; }
        public Collider collider { get; private set; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    /// <summary>Moves its object by velocity each frame unless kinematic; no gravity.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;

        /// <summary>A force of unit mass over one physics step.</summary>
        public void AddForce(Vector3 force) { velocity += force * Time.fixedDeltaTime; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
        }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            return Raycast(origin, direction, out hitInfo, float.PositiveInfinity);
        }

        /// <summary>Nearest box that the ray enters within maxDistance; a box around the origin is
        /// not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            float best = maxDistance;
            Collider found = null;
            foreach (Collider c in World.Colliders())
            {
                Vector3 min, max;
                c.Box(out min, out max);
                float t = Enter(origin, d, min, max);
                if (t >= 0 && t <= best) { best = t; found = c; }
            }
            if (found == null) return false;
            hitInfo = new RaycastHit { collider = found, point = origin + d * best };
            return true;
        }

        static float Enter(Vector3 o, Vector3 d, Vector3 min, Vector3 max)
        {
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            float[] oo = { o.x, o.y, o.z }, dd = { d.x, d.y, d.z }, lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(dd[i]) < 1e-9f)
                {
                    if (oo[i] < lo[i] || oo[i] > hi[i]) return -1;
                    continue;
                }
                float t1 = (lo[i] - oo[i]) / dd[i], t2 = (hi[i] - oo[i]) / dd[i];
                tmin = Math.Max(tmin, Math.Min(t1, t2));
                tmax = Math.Min(tmax, Math.Max(t1, t2));
            }
            return tmax >= tmin && tmin >= 0 ? tmin : -1;
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            // The screen point becomes a plain offset in the camera's own plane, and every ray
            // runs parallel to forward, unlike Unity, which projects through the camera's view.
            return new Ray(transform.position + transform.rotation * new Vector3(position.x, position.y, 0), transform.forward);
        }
    }
}
