// A stand-in for the Unity engine: objects, components, scripts and the frame loop that calls them.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        /// <summary>The loaded scene's objects, in the order they were made.</summary>
        public static List<GameObject> all = new List<GameObject>();
        public string name, tag = "Untagged";
        public int layer;
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public GameObject gameObject => this;
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public T GetComponentInParent<T>() where T : class =>
            GetComponent<T>() ?? transform.parent?.gameObject.GetComponentInParent<T>();

        /// <summary>Calls the named method, private ones too, on each script of the object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var script in GetComponents<MonoBehaviour>()) script.Call(methodName, value);
        }

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public bool CompareTag(string tag) => gameObject.tag == tag;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        public T GetComponentInParent<T>() where T : class => gameObject.GetComponentInParent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        internal readonly List<IEnumerator> coroutines = new List<IEnumerator>();

        /// <summary>Runs the routine up to its first yield; the frame loop resumes it once a frame after Update.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) coroutines.Add(routine);
        }

        internal void Call(string methodName, object value = null)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.Euler(0, 0, 0);
        public Transform parent;

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        public void Rotate(Vector3 axis, float angle) => eulerAngles = eulerAngles + axis * angle;
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
    }

    /// <summary>
    /// Drives the loaded scene as the engine does: Awake when it is built, Start before the first
    /// Update, then Update, the coroutines, FixedUpdate, the physics step with the trigger stays, and
    /// LateUpdate.
    /// </summary>
    public static class PlayerLoop
    {
        static readonly List<(GameObject a, GameObject b)> contacts = new List<(GameObject, GameObject)>();

        static void Send(string message, object value = null)
        {
            foreach (var g in GameObject.all.ToArray())
                if (g.activeSelf) g.SendMessage(message, value);
        }

        static IEnumerable<MonoBehaviour> ActiveScripts() =>
            GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.GetComponents<MonoBehaviour>());

        public static void Frame(params KeyCode[] keys)
        {
            Input.Hold(keys);
            foreach (var script in ActiveScripts())
            {
                if (!script.started) { script.started = true; script.Call("Start"); }
            }
            var waiting = ActiveScripts().SelectMany(script => script.coroutines.Select(routine => (script, routine))).ToArray();
            Send("Update");
            // Those started in this Update first resume in the next frame, as in the engine.
            foreach (var (script, routine) in waiting)
                if (!routine.MoveNext()) script.coroutines.Remove(routine);
            if (Time.timeScale > 0)
            {
                Send("FixedUpdate");
                Physics.Step();
                foreach (var (a, b) in contacts.ToArray()) Contact("OnTriggerStay", a, b);
            }
            Send("LateUpdate");
            LoadPending();
        }

        /// <summary>Loads the scene that SceneManager.LoadScene asked for, at the end of the frame.</summary>
        public static void LoadPending()
        {
            if (SceneManagement.SceneManager.pending < 0) return;
            GameObject.all.Clear();
            contacts.Clear();
            SceneManagement.SceneManager.Build();
            Send("Awake");
        }

        static void Contact(string message, GameObject a, GameObject b)
        {
            if (!a.activeSelf || !b.activeSelf) return;
            a.SendMessage(message, b.GetComponent<Collider>());
            b.SendMessage(message, a.GetComponent<Collider>());
        }

        public static void Touch(GameObject a, GameObject b)
        {
            contacts.Add((a, b));
            Contact("OnTriggerEnter", a, b);
        }

        public static void Leave(GameObject a, GameObject b)
        {
            contacts.Remove((a, b));
            Contact("OnTriggerExit", a, b);
        }
    }
}
