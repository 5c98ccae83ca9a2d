// Stand-in for the Unity engine (not rebuilt): the host side of the engine. It keeps the objects of
// the current scene, builds the registered scenes, and runs Unity's frame loop: Awake and OnEnable
// as scripts come alive, Start before the first Update, then Update, due Invoke calls and
// coroutines (in scaled time), then LateUpdate; a requested scene loads at the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public float due;
        }

        static readonly List<string> sceneNames = new List<string>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Timer> timers = new List<Timer>();
        static List<MonoBehaviour> unwoken;
        static string pendingScene;

        public static string CurrentScene { get; private set; }

        public static IEnumerable<GameObject> Objects
        {
            get { return objects.ToArray(); }
        }

        /// <summary>
        /// Registers a scene in build order; build creates its objects.
        /// </summary>
        public static void AddScene(string name, Action build)
        {
            sceneNames.Add(name);
            builders[name] = build;
        }

        /// <summary>
        /// Names the next user layer, 8 on.
        /// </summary>
        public static void AddLayer(string name)
        {
            LayerMask.names.Add(name);
        }

        public static string SceneName(int index)
        {
            return sceneNames[index];
        }

        internal static bool HasScene(string name)
        {
            return name != null && builders.ContainsKey(name);
        }

        internal static void RequestLoad(string name)
        {
            pendingScene = name;
        }

        /// <summary>
        /// Destroys every object of the current scene and builds the named one; its scripts get
        /// Awake and OnEnable once all of its objects stand, as when Unity loads a scene.
        /// </summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null)
                {
                    Destroy(go);
                }
            }
            timers.Clear();
            pendingScene = null;
            CurrentScene = name;
            unwoken = new List<MonoBehaviour>();
            builders[name]();
            List<MonoBehaviour> built = unwoken;
            unwoken = null;
            foreach (MonoBehaviour b in built)
            {
                if (b.gameObject.activeInHierarchy)
                {
                    ActiveChanged(b, true);
                }
            }
        }

        /// <summary>
        /// Sets the mouse for the next frame, in screen pixels from the bottom left.
        /// </summary>
        public static void SetMouse(Vector3 position, bool pressed)
        {
            Input.Set(position, pressed);
        }

        /// <summary>
        /// Runs one frame that lasts the given unscaled seconds.
        /// </summary>
        public static void RunFrame(float seconds)
        {
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.NextFrame();

            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
            {
                foreach (Component c in go.components)
                {
                    if (c is MonoBehaviour)
                    {
                        scripts.Add((MonoBehaviour)c);
                    }
                }
            }
            foreach (MonoBehaviour b in scripts)
            {
                if (Running(b) && !b.started)
                {
                    b.started = true;
                    Call(b, "Start", null);
                }
            }
            foreach (MonoBehaviour b in scripts)
            {
                if (Running(b) && b.started)
                {
                    Call(b, "Update", null);
                }
            }
            foreach (Timer t in timers.ToArray())
            {
                if (t.due > Time.time || !timers.Contains(t))
                {
                    continue;
                }
                timers.Remove(t);
                if (t.routine == null && !t.owner.destroyed)
                {
                    Call(t.owner, t.method, null);
                }
                else if (t.routine != null)
                {
                    Step(t);
                }
            }
            foreach (MonoBehaviour b in scripts)
            {
                if (Running(b) && b.started)
                {
                    Call(b, "LateUpdate", null);
                }
            }
            if (pendingScene != null)
            {
                LoadScene(pendingScene);
            }
        }

        static bool Running(MonoBehaviour b)
        {
            return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
        }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
        }

        internal static void Added(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null)
            {
                return;
            }
            if (unwoken != null)
            {
                unwoken.Add(b);
            }
            else if (b.gameObject.activeInHierarchy)
            {
                ActiveChanged(b, true);
            }
        }

        /// <summary>
        /// Awake the first time a script comes alive, OnEnable each time, OnDisable when it goes.
        /// </summary>
        internal static void ActiveChanged(MonoBehaviour b, bool active)
        {
            if (unwoken != null && active)
            {
                return;
            }
            if (!active)
            {
                if (b.awoken)
                {
                    Call(b, "OnDisable", null);
                }
                return;
            }
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake", null);
            }
            Call(b, "OnEnable", null);
        }

        internal static void Destroy(Object obj)
        {
            Component c = obj as Component;
            if (c != null)
            {
                if (c is MonoBehaviour && c.gameObject.activeInHierarchy)
                {
                    ActiveChanged((MonoBehaviour)c, false);
                }
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                return;
            }
            GameObject go = (GameObject)obj;
            if (go.activeInHierarchy)
            {
                go.SetActive(false);
            }
            foreach (GameObject part in go.transform.Subtree())
            {
                objects.Remove(part);
                part.destroyed = true;
                foreach (Component each in part.components)
                {
                    each.destroyed = true;
                }
            }
        }

        internal static void Invoke(MonoBehaviour b, string method, float delay)
        {
            timers.Add(new Timer { owner = b, method = method, due = Time.time + delay });
        }

        internal static void CancelInvoke(MonoBehaviour b, string method)
        {
            timers.RemoveAll(t => t.owner == b && t.method == method);
        }

        /// <summary>
        /// Runs the coroutine to its first yield at once, as Unity does.
        /// </summary>
        internal static void StartCoroutine(MonoBehaviour b, string method, object value)
        {
            MethodInfo m = Find(b.GetType(), method, 1);
            Step(new Timer { owner = b, routine = (IEnumerator)m.Invoke(b, new[] { value }) });
        }

        static void Step(Timer t)
        {
            if (t.owner.destroyed || !t.routine.MoveNext())
            {
                return;
            }
            WaitForSeconds wait = t.routine.Current as WaitForSeconds;
            t.due = Time.time + (wait == null ? 0 : wait.seconds);
            timers.Add(t);
        }

        /// <summary>
        /// Calls the named method, public or not, when the target has one with that many
        /// parameters; an exception is printed and the frame goes on, as in Unity.
        /// </summary>
        internal static bool Call(object target, string method, object value)
        {
            MethodInfo m = Find(target.GetType(), method, value == null ? 0 : 1);
            if (m == null)
            {
                return false;
            }
            try
            {
                m.Invoke(target, value == null ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
            return true;
        }

        static MethodInfo Find(Type type, string name, int parameters)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length == parameters)
                    {
                        return m;
                    }
                }
            }
            return null;
        }
    }
}
