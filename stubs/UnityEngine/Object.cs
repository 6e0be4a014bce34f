// Stand-in for the Unity engine's object model: GameObjects, their components and the messages
// that a Unity player sends them, found by name as Unity finds them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag, active = original.active };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component component in original.components.Where(c => !(c is Transform)))
            {
                // Fields are copied shallowly, so a reference to another component of the original
                // still points at the original. Unity redirects such references to the copy.
                copy.Add(component.CopyTo(copy));
            }
            return copy;
        }

        public static void Destroy(GameObject obj)
        {
            Host.destroyed.Add(obj);
        }

        public static void DontDestroyOnLoad(GameObject target)
        {
            target.kept = true;
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            Add(component);
            return component;
        }

        internal void Add(Component component)
        {
            components.Add(component);
            if (active)
            {
                Awake(component);
            }
        }

        static void Awake(Component component)
        {
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null && !behaviour.awoken)
            {
                behaviour.awoken = true;
                Host.Send(behaviour, "Awake");
            }
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            active = value;
            if (!value)
            {
                Host.StopCoroutines(this);
                return;
            }
            foreach (Component component in components.ToList())
            {
                Awake(component);
            }
        }

        public void SendMessage(string methodName, object value = null)
        {
            if (!active)
            {
                return;
            }
            bool received = false;
            foreach (MonoBehaviour component in components.OfType<MonoBehaviour>().ToList())
            {
                received |= Host.Send(component, methodName, value);
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        public static GameObject Find(string name)
        {
            // Compares only the name. Unity's Find also accepts a path of names separated by
            // slashes.
            return Host.objects.FirstOrDefault(o => o.active && o.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Host.objects.FirstOrDefault(o => o.active && o.tag == tag);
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
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component CopyTo(GameObject copy)
        {
            Component component = (Component)MemberwiseClone();
            component.gameObject = copy;
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                behaviour.awoken = behaviour.started = false;
            }
            return component;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            Host.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine coroutine in Host.coroutines.Where(c => c.routine == routine).ToList())
            {
                coroutine.Stop();
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;

        /// <summary>
        /// Moves along world axes and ignores rotation, whereas Unity's one-argument Translate
        /// moves along the object's own axes.
        /// </summary>
        public void Translate(Vector3 translation)
        {
            position += translation;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object current;
        internal float wait;
        internal bool done;
        internal Coroutine waiter;

        // Runs up to the next yield; a finished coroutine resumes the one that waits on it in the same frame.
        internal void Step()
        {
            while (routine.MoveNext())
            {
                if (done)
                {
                    return;
                }
                current = routine.Current;
                Coroutine inner = current as Coroutine;
                if (inner != null && inner.done)
                {
                    continue;
                }
                if (inner != null)
                {
                    inner.waiter = this;
                }
                WaitForSeconds seconds = current as WaitForSeconds;
                wait = seconds != null ? seconds.seconds : 0;
                return;
            }
            if (!done)
            {
                Stop();
                if (waiter != null && !waiter.done)
                {
                    waiter.Step();
                }
            }
        }

        internal void Stop()
        {
            done = true;
            Host.coroutines.Remove(this);
        }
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
