// Stand-in for the Unity engine's physics and cameras (Physics, Rigidbody, Collider, Collision,
// Ray, RaycastHit, Camera): plain. A body that is not kinematic gains velocity from gravity and
// from AddForce (force x step / mass, mass 1) at each fixed step and moves by its velocity; torque
// is kept, not simulated. Nothing detects collisions: the host reports them. A ray hits the
// ground plane y = 0; the camera is a pinhole with a 60 degree vertical field of view.
using System;
using System.Linq;

namespace UnityEngine
{
    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            if (direction.y >= 0 == origin.y >= 0) return false;
            Vector3 d = direction.normalized;
            float distance = -origin.y / d.y;
            hitInfo.point = origin + d * distance;
            return distance <= maxDistance;
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool isKinematic;
        public float maxAngularVelocity = 7;
        Vector3 force;

        public void AddForce(Vector3 f) { if (!isKinematic) force = force + f; }
        public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
        public void AddTorque(Vector3 torque) { if (!isKinematic) angularVelocity = angularVelocity + torque; }
        public void AddTorque(float x, float y, float z) { AddTorque(new Vector3(x, y, z)); }

        internal static void Step(float dt)
        {
            foreach (Rigidbody body in Engine.Objects().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody>()))
            {
                if (body.isKinematic) continue;
                body.velocity = body.velocity + (Physics.gravity + body.force) * dt;
                body.force = Vector3.zero;
                body.transform.position = body.transform.position + body.velocity * dt;
            }
        }
    }

    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject { get; private set; }
        public Transform transform { get { return gameObject.transform; } }
        public Collision(GameObject other) { gameObject = other; }
    }

    public enum DepthTextureMode { None, Depth }

    public class Camera : Behaviour
    {
        public DepthTextureMode depthTextureMode;

        public static Camera main
        {
            get
            {
                return Engine.Objects().Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
                    .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }

        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public Ray ScreenPointToRay(Vector3 position)
        {
            float tan = (float)Math.Tan(30 * Mathf.Deg2Rad);
            var local = new Vector3((position.x / Screen.width * 2 - 1) * tan * aspect, (position.y / Screen.height * 2 - 1) * tan, 1);
            return new Ray { origin = transform.position, direction = (transform.rotation * local).normalized };
        }
    }
}
