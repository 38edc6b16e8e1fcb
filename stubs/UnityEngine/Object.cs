// Stand-in for the game engine: objects, components and scripts, with only what the game's scripts call.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Copies the object and its components' fields, with the same active state, then wakes the copy.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be copied here; a component throws an invalid cast, where
            // Unity copies the component's object and returns the copied component.
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.tag = source.tag;
            copy.transform.position = position;
            copy.SetActive(source.activeSelf);
            foreach (Component component in source.components)
            {
                // A shallow field copy, and children are not copied, unlike Unity, which copies
                // the whole hierarchy.
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                MonoBehaviour script = clone as MonoBehaviour;
                if (script != null)
                {
                    script.awoken = false;
                    script.started = false;
                }
            }
            Player.Call(copy.Scripts(), "Awake");
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public Component GetComponent(string type)
        {
            return gameObject.GetComponent(type);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Player.StartCoroutine(routine);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        /// <summary>
        /// Calls the script's method of that name, public or not, where it has one; a method with no
        /// parameters is called without the value.
        /// </summary>
        internal void Send(string message, params object[] values)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : values, null);
            }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();

        /// <summary>
        /// A new object belongs to the scene that is loaded.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            activeSelf = true;
            Player.scene.Add(this);
        }

        public bool activeSelf { get; private set; }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes here; Unity also calls OnEnable or OnDisable on the object's
            // scripts.
            activeSelf = value;
        }

        /// <summary>
        /// Outside scene loading, a script added to an active object wakes at once.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            MonoBehaviour script = component as MonoBehaviour;
            if (script != null && !Player.building && activeInHierarchy)
            {
                Player.Awake(script);
            }
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T)
                {
                    return (T)component;
                }
            }
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component component in components)
            {
                if (component.GetType().Name == type)
                {
                    return component;
                }
            }
            return null;
        }

        public void SendMessage(string methodName, object value = null)
        {
            // A method name that no script has is ignored here, while Unity by default logs an
            // error for a message without a receiver.
            foreach (MonoBehaviour script in Scripts())
            {
                script.Send(methodName, value);
            }
        }

        internal List<MonoBehaviour> Scripts()
        {
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (Component component in components)
            {
                if (component is MonoBehaviour)
                {
                    scripts.Add((MonoBehaviour)component);
                }
            }
            return scripts;
        }

        /// <summary>
        /// Find and the two tag searches skip inactive objects.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject found in Player.scene)
            {
                // Names are compared whole here; Unity also reads a name with slashes as a path.
                if (found.name == name && found.activeInHierarchy)
                {
                    return found;
                }
            }
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] found = FindGameObjectsWithTag(tag);
            return found.Length == 0 ? null : found[0];
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject candidate in Player.scene)
            {
                if (candidate.tag == tag && candidate.activeInHierarchy)
                {
                    found.Add(candidate);
                }
            }
            return found.ToArray();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        internal Transform parent;
        List<Transform> children = new List<Transform>();

        public void SetParent(Transform parent)
        {
            // A null parent throws here, where Unity moves the object to the root; the old parent
            // also keeps it among its children.
            this.parent = parent;
            parent.children.Add(this);
        }

        public Transform FindChild(string name)
        {
            foreach (Transform child in children)
            {
                if (child.gameObject.name == name)
                {
                    return child;
                }
            }
            return null;
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal double resumeAt;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
