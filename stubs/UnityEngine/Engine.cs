// Stand-in for the Unity engine: objects, components, transforms and the frames that the host runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name;

        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject from = original as GameObject ?? (original as Component).gameObject;
            GameObject copy = new GameObject(from.name + "(Clone)") { tag = from.tag, layer = from.layer, activeSelf = from.activeSelf };
            foreach (Component c in from.components.Skip(1))
            {
                Component clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour m)
                {
                    m.awoken = m.started = false;
                }
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.Wake();
            return original is GameObject ? copy as T : copy.components[from.components.IndexOf(original as Component)] as T;
        }

        public static void Destroy(GameObject obj, float t = 0f) => Host.destroys.Add((obj, Time.now + t));

        public static T[] FindObjectsOfType<T>() where T : Object =>
            GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        readonly bool template;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; }
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => !template && !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name) : this(name, false)
        {
        }

        internal GameObject(string name, bool template)
        {
            this.name = name;
            this.template = template;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (!template)
            {
                scene.Add(this);
            }
        }

        public static GameObject FindGameObjectWithTag(string tag) => scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeSelf;
            activeSelf = value;
            if (value && !was)
            {
                Wake();
            }
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            if (c is MonoBehaviour m && activeInHierarchy && !SceneManager.building)
            {
                m.Enable();
            }
            return c;
        }

        // Awake once and OnEnable each time the object becomes active, children included.
        internal void Wake()
        {
            if (!activeInHierarchy || SceneManager.building)
            {
                return;
            }
            foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList())
            {
                m.Enable();
            }
            foreach (Transform child in transform.children.ToList())
            {
                child.gameObject.Wake();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        // Setting the parent keeps the local position and rotation.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 up => rotation * Vector3.up;
        public Vector3 right => rotation * Vector3.right;

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) => Host.Step(this, routine);

        internal void Enable()
        {
            if (!awoken)
            {
                awoken = true;
                Send("Awake");
            }
            Send("OnEnable");
        }

        // Messages are found by name, private ones included; an exception is printed and the frame goes on.
        internal void Send(string message, params object[] args)
        {
            try
            {
                GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // The host's side: a scene builder for each build index, frames, templates, input and the clips started.
    public static class Host
    {
        public const float FrameTime = 0.02f;
        public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
        public static readonly List<string> Clips = new List<string>();
        public static bool Quitting;
        public static int Frames;
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double wake)> coroutines = new List<(MonoBehaviour, IEnumerator, double)>();
        internal static readonly List<(GameObject target, double at)> destroys = new List<(GameObject, double)>();

        // A template is a prefab asset: outside the scene, with no messages until it is instantiated.
        public static GameObject Template(string name) => new GameObject(name, true);

        public static void Hold(string axis, float value) => Input.axes[axis] = value;

        public static void Press(KeyCode key) => Input.pressed.Add(key);

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
            {
                Frame();
            }
        }

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (routine.MoveNext())
                {
                    coroutines.Add((owner, routine, Time.now + ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        static void Frame()
        {
            Frames++;
            Time.now += FrameTime * Time.timeScale;
            Input.down = new HashSet<KeyCode>(Input.pressed);
            Input.pressed.Clear();
            foreach (MonoBehaviour m in Behaviours().Where(m => !m.started))
            {
                m.started = true;
                m.Send("Start");
            }
            if (Time.timeScale > 0f)
            {
                Physics2D.Step(FrameTime * Time.timeScale);
            }
            Send("Update");
            coroutines.RemoveAll(c => !c.owner.gameObject.activeInHierarchy);
            foreach (var c in coroutines.Where(c => c.wake <= Time.now + 1e-6).ToList())
            {
                coroutines.Remove(c);
                Step(c.owner, c.routine);
            }
            Send("LateUpdate");
            var due = destroys.Where(d => d.at <= Time.now + 1e-6).ToList();
            destroys.RemoveAll(d => d.at <= Time.now + 1e-6);
            due.ForEach(d => Remove(d.target));
            Load();
        }

        static List<MonoBehaviour> Behaviours() => GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        static void Send(string message)
        {
            foreach (MonoBehaviour m in Behaviours().Where(m => m.started))
            {
                if (m.gameObject.activeInHierarchy)
                {
                    m.Send(message);
                }
            }
        }

        static void Remove(GameObject target)
        {
            target.destroyed = true;
            target.components.ForEach(c => c.destroyed = true);
            GameObject.scene.Remove(target);
            target.transform.children.ForEach(c => Remove(c.gameObject));
        }

        // The scene's objects go, then the builder makes the new ones; an index with no builder loads nothing.
        static void Load()
        {
            int index = SceneManager.pending;
            SceneManager.pending = -1;
            if (!Scenes.TryGetValue(index, out Action build))
            {
                return;
            }
            GameObject.scene.ToList().ForEach(Remove);
            coroutines.Clear();
            destroys.Clear();
            Physics2D.touching.Clear();
            SceneManager.active = index;
            SceneManager.building = true;
            build();
            SceneManager.building = false;
            GameObject.scene.Where(g => g.transform.parent == null).ToList().ForEach(g => g.Wake());
        }
    }
}
