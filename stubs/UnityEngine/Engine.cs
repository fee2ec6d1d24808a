// Stand-in for the Unity engine's player loop, scene loading and renderer (Unity is not on these
// machines): the start (start/) hands it the scenes, runs frames of fixed game time and prints the
// screen as text.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Game time of one frame, in seconds, so runs are repeatable and need no real waiting.</summary>
        public const float Step = 0.02f;
        public static double time { get; private set; }
        public static bool quit { get; internal set; }
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static int? pending;
        static (string name, Action build)[] scenes;
        static bool building;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Starts afresh with these scenes, listed by build index, at index 0.</summary>
        public static void Start(params (string name, Action build)[] sceneList)
        {
            scenes = sceneList;
            roots.Clear();
            time = 0;
            quit = false;
            Load(0);
        }

        /// <summary>Runs frames for this much game time, or until the game quits.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Step) && !quit; i++) Frame();
        }

        internal static int IndexOf(string sceneName) => Array.FindIndex(scenes, scene => scene.name == sceneName);

        /// <summary>Replaces the scene with a fresh build, keeping what DontDestroyOnLoad marked.</summary>
        static void Load(int index)
        {
            pending = null;
            roots.RemoveAll(root => !root.kept);
            Application.loadedLevel = index;
            int first = roots.Count;
            building = true;
            scenes[index].build();
            building = false;
            foreach (var root in roots.GetRange(first, roots.Count - first)) Wake(root);
        }

        static void Frame()
        {
            time += Step;
            var live = new List<MonoBehaviour>();
            foreach (var go in Live(roots.ToArray()))
                foreach (var component in go.components)
                    if (component is MonoBehaviour behaviour && behaviour.enabled) live.Add(behaviour);
            foreach (var behaviour in live)
            {
                if (behaviour.started || !Running(behaviour)) continue;
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (var behaviour in live)
                if (Running(behaviour)) Call(behaviour, "Update");
            foreach (var behaviour in live)
                foreach (var routine in behaviour.routines.ToArray())
                    if (routine.due <= time && behaviour.routines.Contains(routine) && !routine.Advance())
                        behaviour.routines.Remove(routine);
            if (pending != null) Load(pending.Value);
        }

        static bool Running(MonoBehaviour behaviour) => behaviour.enabled && behaviour.gameObject.activeInHierarchy;

        static List<GameObject> Live(IEnumerable<GameObject> tops, List<GameObject> list = null)
        {
            list = list ?? new List<GameObject>();
            foreach (var go in tops)
            {
                if (!go.activeSelf) continue;
                list.Add(go);
                Live(go.transform.children.ConvertAll(child => child.gameObject), list);
            }
            return list;
        }

        /// <summary>Awake (once) and OnEnable for each behaviour of an object that has become live.</summary>
        internal static void Wake(GameObject go)
        {
            foreach (var live in Live(new[] { go }))
                foreach (var component in live.components.ToArray())
                    if (component is MonoBehaviour behaviour) Enable(behaviour);
        }

        internal static void Enable(MonoBehaviour behaviour)
        {
            if (building) return;
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
            if (behaviour.enabled) Call(behaviour, "OnEnable");
        }

        /// <summary>An object that is no longer live stops its coroutines, and so do its children.</summary>
        internal static void Sleep(GameObject go)
        {
            foreach (var component in go.components)
                if (component is MonoBehaviour behaviour) behaviour.routines.Clear();
            foreach (var child in go.transform.children) Sleep(child.gameObject);
        }

        internal static Camera FirstCamera()
        {
            foreach (var go in Live(roots))
                if (go.GetComponent<Camera>() is Camera camera && camera.enabled) return camera;
            return null;
        }

        internal static object Call(MonoBehaviour target, string method)
        {
            var key = (target.GetType(), method);
            if (!methods.TryGetValue(key, out var info))
                methods[key] = info = key.Item1.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            try
            {
                return info?.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>
        /// The renderer's stand-in: each live object in scene order, one a line, with what it shows. An
        /// object squeezed to nothing (x scale 0) is hidden with its children; a fully transparent one
        /// hides only itself.
        /// </summary>
        public static string Screen()
        {
            var text = new StringBuilder();
            foreach (var root in roots) Draw(root, 0, text);
            return text.ToString();
        }

        static void Draw(GameObject go, int depth, StringBuilder text)
        {
            if (!go.activeSelf || go.transform.localScale.x == 0) return;
            var shown = go.components.ConvertAll(component => component.Shows()).FindAll(line => line != null);
            if (!(go.GetComponent<UI.Graphic>()?.color.a <= 0))
                text.Append(' ', depth * 2).Append(go.name).AppendLine(shown.Count > 0 ? ": " + string.Join(", ", shown) : "");
            foreach (var child in go.transform.children) Draw(child.gameObject, depth + 1, text);
        }

        /// <summary>Whether the object is live and drawn: what a tap on it needs.</summary>
        public static bool OnScreen(GameObject go)
        {
            for (var transform = go.transform; transform != null; transform = transform.parent)
                if (transform.localScale.x == 0) return false;
            return go.activeInHierarchy;
        }
    }
}
