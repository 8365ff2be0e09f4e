// Stand-in for the Unity engine (not Unity itself): the object model, the script lifecycle, coroutines
// and the frame loop that the scripts rely on. The host (the start or a test) builds the scene and
// drives the loop through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public class Object
    {
        private string objectName;
        /// <summary>
        /// The destroyed flag is all there is: this stub's Object has no == overload. A destroyed
        /// object still compares unequal to null, unlike Unity, where destroyed objects compare
        /// equal to null.
        /// </summary>
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        /// <summary>Clones the prefab's whole hierarchy with its components' values under parent.</summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(original, map);
            foreach (Component component in map.Values.OfType<Component>())
            {
                for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(component);
                        if (value is Object reference && map.TryGetValue(reference, out Object cloned))
                            field.SetValue(component, cloned);
                        else if (value is Events.UnityEventBase)
                            field.SetValue(component, Activator.CreateInstance(value.GetType()));
                    }
                }
            }
            copy.transform.Attach(parent);
            Engine.Wake(copy);
            return copy;
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { activeState = source.activeSelf };
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component component in source.components.Where(c => c is not Transform))
            {
                Component clone = component.CloneTo(copy);
                copy.components.Add(clone);
                Engine.Register(clone);
                map[component] = clone;
            }
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, map).transform.Attach(copy.transform);
            return copy;
        }

        /// <summary>Destroys a GameObject at the end of the frame, as Unity does.</summary>
        public static void Destroy(Object obj)
        {
            // Only GameObjects are queued. Destroying a component does nothing in this stub,
            // whereas Unity removes the component at the end of the frame.
            if (obj is GameObject gameObject && !Engine.destroyQueue.Contains(gameObject))
                Engine.destroyQueue.Add(gameObject);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject gameObject in Engine.objects.Where(g => g.activeInHierarchy))
                foreach (Component component in gameObject.components)
                    if (component is T found)
                        return found;
            return null;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeState = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public GameObject() : this("New Game Object") { }

        public Transform transform { get; }
        public bool activeSelf => activeState;
        public bool activeInHierarchy => activeState && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeState == value)
                return;
            activeState = value;
            // Activation only runs Awake for scripts not yet awoken. Unlike Unity, this stub never
            // sends OnEnable or OnDisable, whether for SetActive or for Behaviour.enabled.
            if (value)
                Engine.Wake(this);
            else
                Engine.StopInactiveCoroutines();
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Engine.Register(component);
            Engine.Wake(this);
            return component;
        }

        /// <summary>
        /// Matches the exact object name only. Unity also treats a name containing '/' as a path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual Component CloneTo(GameObject owner)
        {
            var clone = (Component)MemberwiseClone();
            clone.gameObject = owner;
            return clone;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }
        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent)
        {
            Attach(newParent);
            Engine.Wake(gameObject);
        }

        internal void Attach(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + gameObject.name + "' is inactive!");
                return null;
            }
            var coroutine = new Coroutine(this, routine);
            Engine.coroutines.Add(coroutine);
            coroutine.Advance();
            return coroutine;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine coroutine in Engine.coroutines.Where(c => c.owner == this).ToList())
                coroutine.Stop();
        }

        internal override Component CloneTo(GameObject owner)
        {
            var clone = (MonoBehaviour)base.CloneTo(owner);
            clone.awoken = clone.started = false;
            return clone;
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class AsyncOperation : YieldInstruction
    {
        internal Task task;
        public bool isDone => task.IsCompleted;
    }

    /// <summary>A running routine: a stack of nested IEnumerators and what the top one waits for.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        private object waitingFor;
        private int yieldFrame;
        private float resumeTime;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        internal bool Ready => waitingFor switch
        {
            WaitForSeconds => Time.time >= resumeTime,
            AsyncOperation operation => operation.isDone,
            Coroutine other => other.done,
            _ => Time.frameCount > yieldFrame,
        };

        /// <summary>Runs the routine up to its next yield, or to its end.</summary>
        internal void Advance()
        {
            while (!done)
            {
                IEnumerator top = stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Stop();
                    return;
                }
                if (!moved)
                {
                    stack.Pop();
                    (top as IDisposable)?.Dispose();
                    if (stack.Count == 0)
                        Finish();
                    continue;
                }
                if (top.Current is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                waitingFor = top.Current;
                yieldFrame = Time.frameCount;
                if (waitingFor is WaitForSeconds wait)
                    resumeTime = Time.time + wait.seconds;
                return;
            }
        }

        internal void Stop()
        {
            while (stack.Count > 0)
            {
                try
                {
                    (stack.Pop() as IDisposable)?.Dispose();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            Finish();
        }

        private void Finish()
        {
            done = true;
            Engine.coroutines.Remove(this);
        }
    }

    /// <summary>
    /// The frame loop. Each Step is one frame: Start for new scripts, queued clicks (the UI events of
    /// the frame), Update, then the coroutines whose wait is over; destroyed objects and a requested
    /// scene change take effect at the end of the frame. With SimulatedTime on, a frame first waits
    /// for the web requests in flight, so a request takes one frame of the simulated clock.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
        internal static readonly List<Task> requests = new List<Task>();
        internal static readonly bool[] buttonsDown = new bool[3];
        private static readonly Queue<(int button, Action handler)> clicks = new Queue<(int, Action)>();
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static string sceneToLoad;

        public static bool SimulatedTime { get; set; }

        /// <summary>Raised at the end of the frame in which SceneManager.LoadScene was called, after the scene is gone.</summary>
        public static event Action<string> SceneLoaded;

        /// <summary>A click with mouse button 0 (left) or 1 (right), handled in the next frame.</summary>
        public static void Click(int button, Action handler) => clicks.Enqueue((button, handler));

        public static void Step(float deltaTime)
        {
            if (SimulatedTime)
                Task.WaitAll(requests.ToArray(), TimeSpan.FromSeconds(30));
            requests.RemoveAll(r => r.IsCompleted);
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Time.frameCount++;

            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (behaviour.awoken && !behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.started = true;
                    SendMessage(behaviour, "Start");
                }
            }
            while (clicks.Count > 0)
            {
                (int button, Action handler) = clicks.Dequeue();
                buttonsDown[button] = true;
                Call(handler);
            }
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                    SendMessage(behaviour, "Update");
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (!coroutine.done && coroutine.Ready)
                    coroutine.Advance();
            }

            foreach (GameObject gameObject in destroyQueue.ToArray())
                DestroyNow(gameObject);
            destroyQueue.Clear();
            if (sceneToLoad != null)
            {
                string scene = sceneToLoad;
                sceneToLoad = null;
                // A scene change destroys every object and loads nothing. The host must rebuild
                // the scene in SceneLoaded, and no object survives the change, unlike Unity, where
                // DontDestroyOnLoad objects survive and the named scene is loaded.
                foreach (GameObject gameObject in objects.ToArray())
                    DestroyNow(gameObject);
                SceneLoaded?.Invoke(scene);
            }
            Array.Clear(buttonsDown);
        }

        /// <summary>Empties the scene, the coroutines and the clock (the tests start each from nothing).</summary>
        public static void Reset()
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
                coroutine.Stop();
            objects.Clear();
            behaviours.Clear();
            destroyQueue.Clear();
            clicks.Clear();
            Task.WaitAll(requests.ToArray(), TimeSpan.FromSeconds(30));
            requests.Clear();
            sceneToLoad = null;
            Time.time = Time.deltaTime = 0;
            Time.frameCount = 0;
        }

        /// <summary>Runs Awake on the scripts of the objects below root that are now active for the first time.</summary>
        internal static void Wake(GameObject root)
        {
            if (!root.activeInHierarchy)
                return;
            foreach (MonoBehaviour behaviour in root.components.OfType<MonoBehaviour>().ToArray())
            {
                if (!behaviour.awoken)
                {
                    behaviour.awoken = true;
                    SendMessage(behaviour, "Awake");
                }
            }
            foreach (Transform child in root.transform.children.ToArray())
                Wake(child.gameObject);
        }

        internal static void Register(Component component)
        {
            if (component is MonoBehaviour behaviour)
                behaviours.Add(behaviour);
        }

        internal static void StopInactiveCoroutines()
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (!coroutine.owner.gameObject.activeInHierarchy)
                    coroutine.Stop();
            }
        }

        private static void DestroyNow(GameObject gameObject)
        {
            if (gameObject.destroyed)
                return;
            gameObject.transform.Attach(null);
            MarkDestroyed(gameObject);
            StopInactiveCoroutines();
        }

        private static void MarkDestroyed(GameObject gameObject)
        {
            gameObject.destroyed = true;
            objects.Remove(gameObject);
            foreach (Component component in gameObject.components)
            {
                component.destroyed = true;
                if (component is MonoBehaviour behaviour)
                    behaviours.Remove(behaviour);
            }
            foreach (Transform child in gameObject.transform.children)
                MarkDestroyed(child.gameObject);
        }

        /// <summary>
        /// Awake, Start and Update are the only messages ever sent. Unity's LateUpdate,
        /// FixedUpdate, OnDestroy and similar callbacks never run here.
        /// </summary>
        private static void SendMessage(MonoBehaviour behaviour, string message)
        {
            Type type = behaviour.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                messages[(type, message)] = method;
            }
            if (method != null)
                Call(() => method.Invoke(behaviour, null));
        }

        /// <summary>Runs an engine callback; an exception is logged with its type and message and the loop goes on.</summary>
        internal static void Call(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogException(e is TargetInvocationException { InnerException: not null } ? e.InnerException : e);
            }
        }
    }
}
