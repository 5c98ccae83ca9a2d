// Stand-in for the Unity engine (not rebuilt): GameObject with tag, layer, components, activation
// through parents, Find and SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        /// <summary>
        /// Any text is taken as a tag here; Unity throws when the tag is not defined in the
        /// project.
        /// </summary>
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; }
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = AddComponent<Transform>();
            EngineHost.Register(this);
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            List<MonoBehaviour> below = new List<MonoBehaviour>();
            List<bool> wasActive = new List<bool>();
            foreach (GameObject child in transform.Subtree())
            {
                foreach (Component c in child.components)
                {
                    if (c is MonoBehaviour)
                    {
                        below.Add((MonoBehaviour)c);
                        wasActive.Add(child.activeInHierarchy);
                    }
                }
            }
            activeSelf = value;
            for (int i = 0; i < below.Count; i++)
            {
                if (below[i].gameObject.activeInHierarchy != wasActive[i])
                {
                    // Scripts whose enabled is false get OnEnable and OnDisable here too; Unity
                    // sends those only to enabled scripts.
                    EngineHost.ActiveChanged(below[i], !wasActive[i]);
                }
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            EngineHost.Added(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
            {
                if (c is T)
                {
                    return (T)c;
                }
            }
            return null;
        }

        /// <summary>
        /// Calls the named method, public or not, on every script of this object.
        /// </summary>
        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                received |= c is MonoBehaviour && EngineHost.Call(c, methodName, null);
            }
            if (!received)
            {
                Debug.Log("SendMessage " + methodName + " has no receiver!");
            }
        }

        /// <summary>
        /// Active objects only, as in Unity.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in EngineHost.Objects)
            {
                // A name with slashes is matched whole here; Unity reads it as a path through
                // parents.
                if (go.name == name && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }
    }
}
