// Stand-in for the Unity engine (the engine is not rebuilt): objects, components and the frames
// that the host runs, with only the members that the game, iTween's replacement and the example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// This is only a null check: an object passed to Destroy still tests true, where Unity's
        /// check also fails for destroyed objects.
        /// </summary>
        public static implicit operator bool(Object o) => o != null;

        public static Object Instantiate(Object original) => ((GameObject)original).Clone(null);

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var copy = ((GameObject)original).Clone(null);
            copy.transform.position = position;
            copy.transform.eulerAngles = rotation.eulerAngles;
            return copy;
        }

        /// <summary>
        /// Takes the component off at once, where Unity waits until the end of the frame.
        /// </summary>
        public static void Destroy(Component component) => component.gameObject.components.Remove(component);

        // A destroyed object leaves the scene.
        public static void Destroy(GameObject gameObject) => gameObject.transform.Detach();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public readonly List<Component> components = new();
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.roots.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
        public AudioSource audio => GetComponent<AudioSource>();
        public GUIText guiText => GetComponent<GUIText>();
        public GUITexture guiTexture => GetComponent<GUITexture>();
        public Animation animation => GetComponent<Animation>();

        public static GameObject Find(string name) => Engine.Active().FirstOrDefault(g => g.name == name);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Active().Where(g => g.CompareTag(tag)).ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            // Awake waits for the next frame here, where Unity calls it inside AddComponent on an
            // active object.
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string tag) => this.tag == tag;

        /// <summary>
        /// A message that no component has is ignored silently, where Unity by default logs an
        /// error.
        /// </summary>
        public void SendMessage(string method, object value = null)
        {
            foreach (var c in components.ToList())
                c.Call(method, value);
        }

        internal GameObject Clone(Transform parent)
        {
            var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.eulerAngles = transform.eulerAngles;
            // Components are copied field by field, so references they hold still point at the
            // original's objects. Unity's Instantiate instead points references inside the copied
            // hierarchy at the copies.
            foreach (var c in components.Where(c => c != transform))
                copy.components.Add(c.CloneFor(copy));
            foreach (var child in transform.children)
                child.gameObject.Clone(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public bool enabled = true;
        internal bool awoken, started;

        public Transform transform => gameObject.transform;
        public Light light => gameObject.GetComponent<Light>();
        public Renderer renderer => gameObject.GetComponent<Renderer>();
        public GUIText guiText => gameObject.guiText;

        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public Component GetComponent(string type) => gameObject.GetComponent(type);
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);

        // Calls a script's message method by name; one that returns IEnumerator runs as a coroutine.
        internal void Call(string method, object value = null)
        {
            var m = GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (m == null)
                return;
            if (m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }) is IEnumerator routine)
                ((MonoBehaviour)this).StartCoroutine(routine);
        }

        internal Component CloneFor(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            c.awoken = c.started = false;
            if (c is MonoBehaviour m)
                m.routines = new();
            return c;
        }
    }

    public class MonoBehaviour : Component
    {
        internal class Routine { public IEnumerator body; public float wake; public int frame; }
        internal List<Routine> routines = new();

        public static void print(object message) => Console.WriteLine(message);

        public void StartCoroutine(IEnumerator body)
        {
            var r = new Routine { body = body };
            routines.Add(r);
            Resume(r);
        }

        // Resumes each coroutine whose WaitForSeconds is over, never in the frame that it yielded.
        internal void RunCoroutines()
        {
            foreach (var r in routines.ToList())
                if (Time.frameCount > r.frame && Time.time >= r.wake)
                    Resume(r);
        }

        void Resume(Routine r)
        {
            if (!r.body.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            r.frame = Time.frameCount;
            r.wake = Time.time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition, eulerAngles;
        internal readonly List<Transform> children = new();
        Transform parentTransform;

        // A transform without a parent is a root of the scene.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Detach();
                parentTransform = value;
                if (value == null) Engine.roots.Add(gameObject); else value.children.Add(this);
            }
        }

        // Takes the object out of the scene: off the roots, or off its parent's children.
        internal void Detach()
        {
            if (parentTransform == null) Engine.roots.Remove(gameObject); else parentTransform.children.Remove(this);
        }

        public Vector3 position
        {
            // Adds the parent's position only, ignoring its rotation and scale, which Unity
            // applies.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        /// <summary>
        /// relativeTo is ignored and the angles are just added, where Unity rotates in world or
        /// local axes as asked.
        /// </summary>
        public void Rotate(Vector3 eulers, Space relativeTo) => eulerAngles += eulers;

        public void LookAt(Transform target)
        {
            var d = target.position - position;
            eulerAngles = new Vector3(-Mathf.Atan2(d.y, Mathf.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime, time, timeScale = 1;
        public static int frameCount;
    }

    // The host's side: the scene's root objects, and one frame at a time (1/60 s unless asked).
    public static class Engine
    {
        public static readonly List<GameObject> roots = new();

        public static IEnumerable<GameObject> All() => roots.ToList().SelectMany(Tree);
        static IEnumerable<GameObject> Tree(GameObject g) => g.transform.children.ToList().SelectMany(c => Tree(c.gameObject)).Prepend(g);
        public static IEnumerable<GameObject> Active() => All().Where(g => g.activeInHierarchy);

        public static void Frame(float seconds = 1 / 60f)
        {
            Time.frameCount++;
            Time.deltaTime = Time.timeScale * seconds;
            Time.time += Time.deltaTime;
            var live = Active().SelectMany(g => g.components).ToList();
            bool Runs(Component c) => c.enabled && c.gameObject.activeInHierarchy && c.gameObject.components.Contains(c);
            foreach (var c in live.Where(c => !c.awoken && c.gameObject.activeInHierarchy))
            {
                c.awoken = true;
                c.Call("Awake");
            }
            foreach (var c in live.Where(c => !c.started && Runs(c)))
            {
                c.started = true;
                c.Call("Start");
            }
            foreach (var c in live.Where(Runs))
                c.Call("Update");
            foreach (var m in live.OfType<MonoBehaviour>().Where(m => m.gameObject.activeInHierarchy))
                m.RunCoroutines();
            foreach (var c in live.Where(Runs))
                c.Call("LateUpdate");
            if (Input.keyUp != null)
            {
                Event.current = Input.keyUp;
                Input.keyUp = null;
                foreach (var c in live.Where(Runs))
                    c.Call("OnGUI");
                Event.current = null;
            }
            if (Application.loading is int level)
            {
                Application.loading = null;
                roots.Clear();
                Application.levels[level]();
            }
        }
    }
}
