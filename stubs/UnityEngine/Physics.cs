// Stand-in for the Unity engine: input that a host sets, the orthographic camera, box colliders,
// raycasts and trigger events.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Touch
    {
        public Vector2 position, deltaPosition;
    }

    public static class Input
    {
        // Set by the host for the frames it runs.
        public static Vector3 mousePosition;
        public static bool mouseButtonDown, mouseButton;
        public static Touch[] touches = new Touch[0];
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>
        /// Only button 0 is ever reported down, while Unity also reports the other mouse buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseButtonDown;
        public static bool GetMouseButton(int button) => button == 0 && (mouseButton || mouseButtonDown);
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        /// <summary>
        /// An axis the host has not set reads 0, while Unity throws for an axis name it does not
        /// know.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    /// <summary>Looks along its forward axis and projects orthographically onto an 800 x 600 screen.</summary>
    public class Camera : Behaviour
    {
        const float width = 800, height = 600;
        public bool orthographic = true;
        public float orthographicSize = 5;

        public static Camera main =>
            GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        /// <summary>
        /// The orthographic flag is never read: every camera projects orthographically, perspective
        /// ones too.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 pos)
        {
            var offset = new Vector3(pos.x - width / 2, pos.y - height / 2, 0) * (orthographicSize / (height / 2));
            return new Ray { origin = transform.position + transform.rotation * offset, direction = transform.rotation * Vector3.forward };
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            var scale = height / 2 / orthographicSize;
            return new Vector3(local.x * scale + width / 2, local.y * scale + height / 2, local.z);
        }
    }

    public class PhysicMaterial : Object { }

    /// <summary>A box of its transform's position and scale.</summary>
    public class Collider : Component
    {
        public bool isTrigger;
        public PhysicMaterial sharedMaterial;

        internal bool Active => !destroyed && gameObject.activeInHierarchy;

        internal float Axis(Vector3 v, int i) => i == 0 ? v.x : i == 1 ? v.y : v.z;

        /// <summary>
        /// Boxes stay aligned to the world axes and ignore rotation, while Unity turns a box
        /// collider with its transform.
        /// </summary>
        internal bool Overlaps(Collider other)
        {
            for (int i = 0; i < 3; i++)
            {
                float reach = (Math.Abs(Axis(transform.localScale, i)) + Math.Abs(Axis(other.transform.localScale, i))) / 2;
                if (Math.Abs(Axis(transform.position, i) - Axis(other.transform.position, i)) > reach) return false;
            }
            return true;
        }

        /// <summary>The distance along the ray to the box, or -1 when the ray misses it.</summary>
        internal float Cross(Ray ray)
        {
            float near = 0, far = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float o = Axis(ray.origin, i), d = Axis(ray.direction, i);
                float c = Axis(transform.position, i), half = Math.Abs(Axis(transform.localScale, i)) / 2;
                if (Math.Abs(d) < 1e-6f)
                {
                    if (Math.Abs(o - c) > half) return -1;
                    continue;
                }
                float t1 = (c - half - o) / d, t2 = (c + half - o) / d;
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : -1;
        }
    }

    public static class Physics
    {
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static IEnumerable<Collider> Colliders() =>
            Engine.objects.SelectMany(g => g.components).OfType<Collider>().Where(c => c.Active).ToList();

        /// <summary>Hits the nearest active collider that the ray crosses.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = Colliders().Select(c => new RaycastHit { collider = c, distance = c.Cross(ray) })
                .Where(h => h.distance >= 0).OrderBy(h => h.distance).FirstOrDefault();
            return hitInfo.collider != null;
        }

        /// <summary>Sends OnTriggerEnter to both sides when a trigger comes to overlap another collider.</summary>
        internal static void Step()
        {
            // Neither side needs a Rigidbody here, unlike Unity, and OnTriggerStay and
            // OnTriggerExit are never sent.
            var all = Colliders();
            touching.RemoveWhere(p => !p.Item1.Active || !p.Item2.Active || !p.Item1.Overlaps(p.Item2));
            foreach (var trigger in all.Where(c => c.isTrigger))
                foreach (var other in all.Where(o => o != trigger && trigger.Overlaps(o)))
                {
                    if (!touching.Add((trigger, other))) continue;
                    foreach (var b in trigger.gameObject.components.OfType<MonoBehaviour>()) Engine.Send(b, "OnTriggerEnter", other);
                    foreach (var b in other.gameObject.components.OfType<MonoBehaviour>()) Engine.Send(b, "OnTriggerEnter", trigger);
                }
        }
    }
}
