// Stand-in for the Unity engine's built-in components (colliders, rigidbody, audio, renderer,
// projector, GUI text, camera), its trigger checks and the script attributes the game uses. There
// is no sound device, renderer or physics engine: sounds are printed, colours and rects are held,
// and the only physics is box-trigger overlap and falling under gravity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        /// <summary>(host) The box in the object's own space.</summary>
        public Vector3 center, size = new Vector3(1, 1, 1);
    }

    public class Rigidbody : Component
    {
        internal Vector3 velocity;
        public bool isKinematic;
    }

    public class AudioSource : Behaviour
    {
        public void Play() => Console.WriteLine("sound: " + name);
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Color GetColor(string property) => color;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Projector : Behaviour
    {
        public Material material = new Material();
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public Material material = new Material();
    }

    public class Camera : Behaviour
    {
        const float FieldOfView = 60;

        public Rect rect = new Rect(0, 0, 1, 1);
        public float orthographicSize = 5;

        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

        /// <summary>A plain perspective projection over the whole screen; z is the depth.</summary>
        public Vector3 WorldToScreenPoint(Vector3 point)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (point - transform.position);
            float tan = (float)Math.Tan(FieldOfView * Math.PI / 360), aspect = (float)Screen.width / Screen.height;
            return new Vector3((p.x / (p.z * tan * aspect) + 1) / 2 * Screen.width, (p.y / (p.z * tan) + 1) / 2 * Screen.height, p.z);
        }
    }

    public static class Physics
    {
        static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
        internal static readonly HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        /// <summary>Moves falling bodies, then sends OnTriggerEnter and OnTriggerExit for boxes that begin or stop overlapping.</summary>
        internal static void Step()
        {
            var active = Engine.objects.Where(o => o.activeInHierarchy).ToList();
            foreach (var body in active.SelectMany(o => o.components.OfType<Rigidbody>()).Where(b => !b.isKinematic))
            {
                body.velocity += gravity * Time.deltaTime;
                body.transform.position += body.velocity * Time.deltaTime;
            }
            var boxes = active.SelectMany(o => o.components.OfType<BoxCollider>()).Where(b => b.enabled).ToList();
            var worlds = boxes.Select(World).ToList();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if (boxes[i].gameObject != boxes[j].gameObject && Overlap(worlds[i], worlds[j]))
                        now.Add((boxes[i], boxes[j]));
            foreach (var pair in now.Where(p => !touching.Contains(p)).ToList()) Tell(pair, "OnTriggerEnter");
            foreach (var pair in touching.Where(p => !now.Contains(p)).ToList()) Tell(pair, "OnTriggerExit");
            touching.Clear();
            touching.UnionWith(now);
        }

        static void Tell((BoxCollider a, BoxCollider b) pair, string message)
        {
            Tell(pair.a, pair.b, message);
            Tell(pair.b, pair.a, message);
        }

        static void Tell(BoxCollider to, BoxCollider other, string message)
        {
            foreach (var behaviour in to.gameObject.components.OfType<MonoBehaviour>().Where(b => b.awake && b.gameObject.activeInHierarchy).ToList())
                Engine.Send(behaviour, message, other);
        }

        /// <summary>The box's centre and half axes in the world, through the parent chain.</summary>
        static (Vector3 c, Vector3[] axes) World(BoxCollider box)
        {
            Transform t = box.transform;
            Vector3 c = t.TransformPoint(box.center);
            Vector3 Half(Vector3 e) => t.TransformPoint(box.center + e) - c;
            return (c, new[] { Half(new Vector3(box.size.x / 2, 0, 0)), Half(new Vector3(0, box.size.y / 2, 0)), Half(new Vector3(0, 0, box.size.z / 2)) });
        }

        /// <summary>Separating-axis test of two oriented boxes; boxes that only touch do not overlap.</summary>
        static bool Overlap((Vector3 c, Vector3[] axes) a, (Vector3 c, Vector3[] axes) b)
        {
            if (a.axes.Concat(b.axes).Any(x => x.magnitude < 1e-6f)) return false;
            var tests = a.axes.Concat(b.axes).Concat(a.axes.SelectMany(x => b.axes.Select(y => Vector3.Cross(x, y))));
            foreach (var axis in tests)
            {
                Vector3 n = axis.normalized;
                if (n.magnitude < 0.5f) continue;
                float ra = a.axes.Sum(x => Math.Abs(Vector3.Dot(x, n))), rb = b.axes.Sum(x => Math.Abs(Vector3.Dot(x, n)));
                if (Math.Abs(Vector3.Dot(b.c - a.c, n)) >= ra + rb - 1e-4f) return false;
            }
            return true;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }
}
