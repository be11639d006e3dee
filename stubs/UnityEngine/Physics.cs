// Stand-in for the Unity engine: colliders, rigidbodies, physics queries, the navigation agent, and
// the plain renderer, light, camera, audio, gizmo and GUI parts. Not Unity's code. Physics is not
// simulated: the host sends trigger and collision messages (Host.Trigger, Host.Collide).
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Behaviour
    {
        public bool isTrigger;

        /// <summary>A box of the collider's size (1 x 1 x 1 but for a BoxCollider) at the object's position.</summary>
        public Bounds bounds => new Bounds(transform.position, this is BoxCollider box ? box.size : Vector3.one);
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
    }

    public class ConfigurableJoint : Component
    {
        public Rigidbody connectedBody;
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public Vector3 relativeVelocity { get; internal set; }
    }

    public static class Physics
    {
        static Collider[] Enabled() => World.ActiveComponents().OfType<Collider>().Where(c => c.enabled).ToArray();

        /// <summary>The enabled colliders whose box the sphere touches.</summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius) => Enabled().Where(c =>
        {
            Bounds b = c.bounds;
            Vector3 nearest = new Vector3(Math.Clamp(position.x, b.min.x, b.max.x),
                Math.Clamp(position.y, b.min.y, b.max.y), Math.Clamp(position.z, b.min.z, b.max.z));
            return (nearest - position).sqrMagnitude <= radius * radius;
        }).ToArray();

        /// <summary>The nearest enabled collider box that the ray meets within maxDistance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            float best = float.PositiveInfinity;
            foreach (var c in Enabled())
            {
                float near = 0, far = float.PositiveInfinity;
                Bounds b = c.bounds;
                float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
                float[] lo = { b.min.x, b.min.y, b.min.z }, hi = { b.max.x, b.max.y, b.max.z };
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (Math.Abs(d[i]) < 1e-8f)
                    {
                        if (o[i] < lo[i] || o[i] > hi[i]) near = float.PositiveInfinity;
                        continue;
                    }
                    float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near < best && near <= maxDistance)
                {
                    best = near;
                    hitInfo = new RaycastHit { collider = c, distance = near, point = ray.origin + ray.direction * near };
                }
            }
            return hitInfo.collider != null;
        }
    }

    /// <summary>No navigation mesh: the agent walks straight towards its destination at its speed.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3? destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        void Update()
        {
            if (destination == null) return;
            Vector3 toTarget = destination.Value - transform.position;
            float step = speed * Time.deltaTime;
            transform.position = toTarget.magnitude <= step ? destination.Value : transform.position + toTarget.normalized * step;
        }
    }

    public class Renderer : Behaviour { }
    public class MeshRenderer : Renderer { }
    public class Light : Behaviour { }

    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) =>
            Console.WriteLine("Sound: " + (clip == null ? "(no clip)" : clip.name));
    }

    public static class AudioListener
    {
        public static bool pause { get; set; }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    public static class GUI
    {
        public static Matrix4x4 matrix { get; set; }

        public static void DrawTexture(Rect position, Texture image) { }

        /// <summary>What the player typed this frame, cut at maxLength; else the text as it was.</summary>
        public static string TextField(Rect position, string text, int maxLength)
        {
            string typed = Host.TypedThisFrame ?? text;
            return typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;
        }
    }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
    }

    public class Event
    {
        public KeyCode keyCode { get; private set; }

        /// <summary>The key pressed in this frame, KeyCode.None if none.</summary>
        public static Event current => new Event { keyCode = Input.keysDown.FirstOrDefault() };
    }
}
