// Stand-in for the Unity engine's objects (Unity is not on these machines): GameObject, the
// component types the game's scripts use, and their life cycle (Awake, OnEnable, Start, Update,
// coroutines), driven by Engine. Only the members that the scripts and the start call.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string objectName;

        public string name
        {
            get { return this is Component c ? c.gameObject.objectName : objectName; }
            set { if (this is Component c) c.gameObject.objectName = value; else objectName = value; }
        }

        /// <summary>A live copy of the object with copies of its components, which then wake.</summary>
        public static GameObject Instantiate(GameObject original)
        {
            var copy = new GameObject(original.name + "(Clone)");
            copy.transform.localScale = original.transform.localScale;
            foreach (var component in original.components)
            {
                if (component is Transform) continue;
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour) behaviour.Reborn();
                copy.components.Add(clone);
            }
            Engine.Wake(copy);
            return copy;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).kept = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.roots.Add(this);
        }

        /// <summary>Live while it and every parent are active, in the current scene.</summary>
        public bool activeInHierarchy
        {
            get
            {
                var parent = transform.parent;
                return activeSelf && (parent == null ? Engine.roots.Contains(this) : parent.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            bool wasLive = activeInHierarchy;
            activeSelf = value;
            if (wasLive == activeInHierarchy) return;
            if (value) Engine.Wake(this);
            else Engine.Sleep(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour && activeInHierarchy) Engine.Enable(behaviour);
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (var component in components)
                if (component is T found) return found;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        /// <summary>What the renderer's stand-in prints for this component, or null.</summary>
        internal virtual string Shows() => null;
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform == null) Engine.roots.Remove(gameObject);
                else parentTransform.children.Remove(this);
                parentTransform = value;
                if (value == null) Engine.roots.Add(gameObject);
                else value.children.Add(this);
            }
        }

        internal override string Shows() => localScale.ToString() == Vector3.one.ToString() ? null : "scale " + localScale;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal List<Routine> routines = new List<Routine>();

        internal void Reborn()
        {
            awoken = started = false;
            routines = new List<Routine>();
        }

        /// <summary>Runs the routine at once up to its first yield.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            var running = new Routine { body = routine };
            if (running.Advance()) routines.Add(running);
        }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)Engine.Call(this, methodName));
        }
    }

    /// <summary>A running coroutine and the game time at which it goes on.</summary>
    internal class Routine
    {
        internal IEnumerator body;
        internal double due;

        internal bool Advance()
        {
            if (!body.MoveNext()) return false;
            // WaitForSeconds resumes after that much game time, anything else on the next frame.
            due = Engine.time + (body.Current is WaitForSeconds wait ? wait.seconds - 1e-4 : Time.deltaTime / 2);
            return true;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
