// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only the members the game and its start call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other ? this == other : o == null && !this;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Only a prefab from Resources can be copied: its build runs again in the current scene.</summary>
        public static Object Instantiate(Object original) =>
            original is GameObject prefab && prefab.build != null ? Engine.Build(prefab.build) : throw new NotSupportedException("only prefabs are instantiated");

        public static void Destroy(Object obj) => Engine.destroyQueue.Add(obj);

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            go.transform.root.gameObject.keep = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly Func<GameObject> build;
        internal bool keep;
        bool activeSelf = true;

        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;

        /// <summary>(host) A new object in the current scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        internal GameObject(string name, Func<GameObject> build)
        {
            this.name = name;
            this.build = build;
        }

        internal bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            Engine.Refresh(this);
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault(c => !c.destroyed);

        public T GetComponentInChildren<T>() where T : Component
        {
            if (!activeInHierarchy) return null;
            return GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
        }

        public Renderer renderer => GetComponent<Renderer>();

        /// <summary>(host) Adds a component; a behaviour wakes at once unless a scene or prefab is being built.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                Engine.behaviours.Add(behaviour);
                // Unity wakes a new behaviour inside AddComponent; in this stub, while
                // Engine.building is above zero, only the later refresh wakes it.
                if (Engine.building == 0) Engine.Refresh(this);
            }
            return component;
        }

        /// <summary>(host) Calls the named message on every behaviour of this object, as an NGUI click does.</summary>
        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
                received |= Engine.Send(behaviour, methodName);
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
        }

        /// <summary>(host) The first active object of that name.</summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();
        public Renderer renderer => GetComponent<Renderer>();
        public Camera camera => GetComponent<Camera>();
        public GUIText guiText => GetComponent<GUIText>();
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set { isEnabled = value; if (this is MonoBehaviour b) Engine.Refresh(b); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, live, started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        public bool useGUILayout = true;

        /// <summary>Runs the routine to its first yield now, and on from each frame's coroutine step.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(routine, this);
            coroutines.Add(coroutine);
            coroutine.Resume();
            return coroutine;
        }

        public void StopAllCoroutines()
        {
            foreach (var c in coroutines) c.done = true;
            coroutines.Clear();
        }
    }

    public sealed class Coroutine
    {
        readonly IEnumerator routine;
        readonly MonoBehaviour owner;
        internal readonly int frame = Engine.frame;
        internal bool done;

        internal Coroutine(IEnumerator routine, MonoBehaviour owner) { this.routine = routine; this.owner = owner; }

        internal bool Waiting => routine.Current switch
        {
            WaitForSeconds wait => Time.time < wait.until,
            Coroutine inner => !inner.done,
            _ => false
        };

        internal void Resume()
        {
            try
            {
                if (!routine.MoveNext()) done = true;
            }
            catch (Exception e)
            {
                done = true;
                Debug.LogError(e.GetType().Name + ": " + e.Message + " (in a coroutine of " + owner.GetType().Name + ")");
            }
            if (done) owner.coroutines.Remove(this);
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float until;
        public WaitForSeconds(float seconds) { until = Time.time + seconds; }
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 worldPosition = position;
                Quaternion worldRotation = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = worldPosition;
                rotation = worldRotation;
                Engine.Refresh(gameObject);
            }
        }

        public Transform root => parentTransform == null ? this : parentTransform.root;

        internal Vector3 TransformPoint(Vector3 p)
        {
            Vector3 local = localPosition + localRotation * new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
            return parentTransform == null ? local : parentTransform.TransformPoint(local);
        }

        Vector3 InverseTransformPoint(Vector3 p)
        {
            if (parentTransform != null) p = parentTransform.InverseTransformPoint(p);
            Vector3 v = Quaternion.Inverse(localRotation) * (p - localPosition);
            return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
        }

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
            set => localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        /// <summary>The direct child of that name; "a/b" goes down one level per part.</summary>
        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string part in path.Split('/'))
            {
                found = found.children.FirstOrDefault(c => c.name == part);
                if (found == null) return null;
            }
            return found;
        }

        public Transform FindChild(string path) => Find(path);

        public Transform GetChild(int index) => children[index];

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(Vector3 translation) => position += rotation * translation;

        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }

        public void LookAt(Transform target)
        {
            Vector3 direction = target.position - position;
            if (direction.magnitude > 1e-6f) rotation = Quaternion.LookRotation(direction, Vector3.up);
        }
    }
}
