// Stand-in for the Unity engine's loop and its static services (Time, Input, Debug, Resources,
// Application, PlayerPrefs): the members the game calls, and (host) the calls with which the start
// in play/ and the tests do the engine's part: registering scenes and prefabs, pressing keys and
// running frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>(host) The engine's loop: one frame is 1/60 s.</summary>
    public static class Engine
    {
        public const float FrameTime = 1f / 60;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static int building, frame;
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Runs a scene's or a prefab's build, then wakes what it made.</summary>
        internal static GameObject Build(Func<GameObject> build)
        {
            int first = objects.Count;
            building++;
            GameObject made;
            try { made = build(); }
            finally { building--; }
            foreach (var root in objects.Skip(first).Where(o => o.transform.parent == null).ToList())
                Refresh(root);
            return made;
        }

        static IEnumerable<GameObject> Tree(GameObject go) =>
            new[] { go }.Concat(go.transform.children.SelectMany(c => Tree(c.gameObject)));

        /// <summary>Wakes and enables, or disables, the behaviours below an object after a change.</summary>
        internal static void Refresh(GameObject go)
        {
            foreach (var behaviour in Tree(go).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
            {
                if (building == 0 && !behaviour.awake && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.awake = true;
                    Send(behaviour, "Awake");
                }
                Refresh(behaviour);
            }
        }

        internal static void Refresh(MonoBehaviour behaviour)
        {
            bool live = behaviour.awake && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
            if (live == behaviour.live) return;
            behaviour.live = live;
            if (!live && !behaviour.gameObject.activeInHierarchy) behaviour.StopAllCoroutines();
            Send(behaviour, live ? "OnEnable" : "OnDisable");
        }

        /// <summary>Calls a message by name, private or public; what it throws is logged, as in the engine.</summary>
        internal static bool Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            var key = (behaviour.GetType(), message);
            if (!messages.TryGetValue(key, out var method))
                messages[key] = method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return false;
            try
            {
                method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (in " + behaviour.GetType().Name + "." + message + ")");
            }
            return true;
        }

        static void SendAll(string message)
        {
            foreach (var behaviour in behaviours.ToList())
                if (behaviour.live && behaviour.started) Send(behaviour, message);
        }

        /// <summary>Runs one frame in the engine's order.</summary>
        public static void Frame()
        {
            frame++;
            Input.NextFrame();
            Application.LoadPending();
            Time.Advance();
            List<MonoBehaviour> fresh;
            while ((fresh = behaviours.Where(b => b.live && !b.started).ToList()).Count > 0)
                foreach (var behaviour in fresh)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            SendAll("FixedUpdate");
            Physics.Step();
            SendAll("Update");
            foreach (var behaviour in behaviours.Where(b => b.gameObject.activeInHierarchy).ToList())
                foreach (var coroutine in behaviour.coroutines.ToList())
                    if (!coroutine.done && coroutine.frame != frame && !coroutine.Waiting) coroutine.Resume();
            SendAll("LateUpdate");
            DestroyQueued();
        }

        /// <summary>Runs frames for that many seconds of real time.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Frame();
        }

        static void DestroyQueued()
        {
            foreach (var obj in destroyQueue.ToList())
            {
                if (obj is GameObject go) { if (go) DestroyNow(go); }
                else if (obj is Component component) { component.destroyed = true; if (component is MonoBehaviour b) Refresh(b); }
            }
            destroyQueue.Clear();
            behaviours.RemoveAll(b => b.destroyed);
        }

        internal static void DestroyNow(GameObject go)
        {
            var tree = Tree(go).ToList();
            go.transform.parent?.children.Remove(go.transform);
            foreach (var o in tree)
            {
                o.destroyed = true;
                foreach (var c in o.components) c.destroyed = true;
                foreach (var b in o.components.OfType<MonoBehaviour>()) Refresh(b);
            }
            objects.RemoveAll(o => o.destroyed);
        }

        /// <summary>Empties the scene and clears time, keys and stored preferences.</summary>
        public static void Reset()
        {
            foreach (var root in objects.Where(o => o.transform.parent == null).ToList()) DestroyNow(root);
            behaviours.Clear();
            destroyQueue.Clear();
            Time.Reset();
            Input.NextFrame();
            Input.NextFrame();
            PlayerPrefs.values.Clear();
            Physics.touching.Clear();
            Application.Reset();
        }
    }

    public static class Time
    {
        static double now;

        public static float timeScale = 1;
        public static float deltaTime { get; private set; }
        public static float time => (float)now;

        internal static void Advance()
        {
            deltaTime = Engine.FrameTime * timeScale;
            now += deltaTime;
        }

        internal static void Reset() { now = 0; deltaTime = 0; timeScale = 1; }
    }

    public static class Input
    {
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

        /// <summary>(host) Presses a key: GetKeyDown sees it in the next frame.</summary>
        public static void Press(KeyCode key) => pressed.Add(key);

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        internal static void NextFrame()
        {
            down = pressed;
            pressed = new HashSet<KeyCode>();
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("ERROR: " + message);
    }

    public static class Resources
    {
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        /// <summary>(host) Registers a prefab: the build makes one live copy each time it is instantiated.</summary>
        public static void Register(string name, Func<GameObject> build) => prefabs[name] = new GameObject(name, build);

        public static Object Load(string name) => prefabs.TryGetValue(name, out var prefab) ? prefab : null;

        public static Object Load(string name, Type type) => Load(name);
    }

    public static class Application
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string pending;

        public static int targetFrameRate;

        /// <summary>(host) The scene loaded last.</summary>
        public static string loadedLevelName { get; private set; }

        /// <summary>(host) Registers a scene: the build makes its objects.</summary>
        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        /// <summary>The scene replaces the current one at the start of the next frame.</summary>
        public static void LoadLevel(string name)
        {
            if (scenes.ContainsKey(name)) pending = name;
            else Debug.LogError("Level '" + name + "' is not registered");
        }

        internal static void LoadPending()
        {
            if (pending == null) return;
            string name = pending;
            pending = null;
            foreach (var root in Engine.objects.Where(o => o.transform.parent == null && !o.keep).ToList())
                Engine.DestroyNow(root);
            loadedLevelName = name;
            Engine.Build(() => { scenes[name](); return null; });
        }

        internal static void Reset() { pending = null; loadedLevelName = null; }

        /// <summary>There is no browser: the address is printed.</summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out int v) ? v : defaultValue;

        public static void SetInt(string key, int value) => values[key] = value;
    }
}
