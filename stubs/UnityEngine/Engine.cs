// Stand-in for Unity's engine: objects, components, the script lifecycle and coroutines on game time.
// It draws nothing; the host drives it through Engine (load the scene, run a frame, click, register a prefab, quit).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        static Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
        static List<Routine> routines = new List<Routine>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static GameObject clicked;
        static Action onClick;
        internal static bool mouse;
        static int frame;
        internal static double now => frame * Time.deltaTime;

        public static bool Running { get; private set; }
        public static IEnumerable<GameObject> Objects => objects;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resumeAt;
            public int frame;
            public bool dead;
        }

        // Awake and OnEnable for every live behaviour, in creation order, as when Unity loads a scene.
        public static void Load()
        {
            Running = true;
            foreach (var go in objects.ToArray()) RefreshOne(go);
        }

        // Every live behaviour gets OnDisable and the prefs are saved.
        public static void Quit()
        {
            if (!Running) return;
            Running = false;
            // Quit sends only OnDisable here, while Unity also sends OnApplicationQuit and
            // OnDestroy.
            foreach (var go in objects.ToArray()) RefreshOne(go);
            PlayerPrefs.Save();
        }

        public static void Prefab(string path, GameObject prefab)
        {
            objects.Remove(prefab);
            prefabs[path] = prefab;
        }

        internal static Object Load(string path) => prefabs.TryGetValue(path, out var prefab) ? prefab : null;

        // One frame with the mouse down: the handler runs (a button's OnClick), else the object gets OnMouseDown.
        public static void Click(GameObject target, Action handler)
        {
            mouse = true;
            clicked = target;
            onClick = handler;
            Frame();
        }

        public static void Frame()
        {
            if (!Running) return;
            frame++;
            foreach (var b in Behaviours())
            {
                if (b.live && !b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            // OnMouseDown goes to the clicked object's behaviours with no Collider needed, unlike
            // Unity, which sends it only to objects with a Collider under the mouse.
            if (onClick != null) Guard(onClick);
            else if (clicked != null && clicked.activeInHierarchy)
                foreach (var b in clicked.components.OfType<MonoBehaviour>().ToArray()) Call(b, "OnMouseDown");
            foreach (var b in Behaviours())
                if (b.live && b.started) Call(b, "Update");
            foreach (var r in routines.ToArray())
                if (!r.dead && frame > r.frame && now >= r.resumeAt - 1e-6) Step(r);
            routines.RemoveAll(r => r.dead);
            mouse = false;
            clicked = null;
            onClick = null;
        }

        static MonoBehaviour[] Behaviours() => objects.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray();

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            try
            {
                r.dead |= !r.body.MoveNext();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                r.dead = true;
            }
            r.frame = frame;
            // Only WaitForSeconds delays. Any other yielded value resumes on the next frame, so a
            // yielded IEnumerator is never run, while Unity runs it to its end before resuming.
            r.resumeAt = now + (r.body.Current is WaitForSeconds wait ? wait.seconds : 0);
        }

        // Brings each behaviour of the object and its children in line with whether the object is live.
        internal static void Refresh(GameObject go)
        {
            RefreshOne(go);
            foreach (var child in go.transform.children.ToArray()) Refresh(child.gameObject);
        }

        static void RefreshOne(GameObject go)
        {
            bool live = Running && go.activeInHierarchy;
            foreach (var b in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (live == b.live) continue;
                b.live = live;
                if (live)
                {
                    if (!b.awoken)
                    {
                        b.awoken = true;
                        Call(b, "Awake");
                    }
                    Call(b, "OnEnable");
                }
                else
                {
                    foreach (var r in routines.Where(r => r.owner == b)) r.dead = true;
                    Call(b, "OnDisable");
                }
            }
        }

        // Unity finds these methods by name, private ones included, and logs what they throw.
        static void Call(MonoBehaviour b, string name)
        {
            var key = (b.GetType(), name);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (method != null) Guard(() => method.Invoke(b, null));
        }

        static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e is TargetInvocationException ? e.InnerException : e);
            }
        }
    }

    public class Object
    {
        string objectName;

        public virtual string name { get => objectName; set => objectName = value; }

        public static T Instantiate<T>(T original) where T : Object => (T)original.Clone();

        internal virtual Object Clone()
        {
            var copy = (Object)MemberwiseClone();
            copy.objectName = name + "(Clone)";
            return copy;
        }

        /// <summary>
        /// Destruction is immediate here and sends OnDisable but no OnDestroy, and only a
        /// GameObject is accepted. Unity waits until the end of the frame, calls OnDestroy and
        /// takes any Object.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            obj.destroyed = true;
            Engine.objects.Remove(obj);
            Engine.Refresh(obj);
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool destroyed;
        public string tag;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            Engine.Refresh(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new() => Attach(new T());

        T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            Engine.Refresh(this);
            return component;
        }

        /// <summary>
        /// A tag that is not defined gives an empty array here, while Unity throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(go => go.tag == tag && go.activeInHierarchy).ToArray();

        internal override Object Clone()
        {
            var copy = new GameObject(name + "(Clone)") { tag = tag, activeSelf = activeSelf };
            copy.transform.localPosition = transform.localPosition;
            copy.transform.eulerAngles = transform.eulerAngles;
            copy.transform.localScale = transform.localScale;
            // Fields of the copied components still point at the original's objects, while Unity
            // redirects references inside the copied hierarchy to the copies.
            foreach (var component in components.Skip(1)) copy.Attach((Component)component.Clone());
            foreach (var child in transform.children)
            {
                var childCopy = (GameObject)child.gameObject.Clone();
                childCopy.name = child.name;
                childCopy.transform.parent = copy.transform;
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        /// <summary>
        /// Instantiate on a component copies only that component, still tied to the original
        /// GameObject. Unity copies the whole GameObject and returns the copy's component.
        /// </summary>
        internal override Object Clone() => (Object)MemberwiseClone();
    }

    // Position is the parent's position plus the local one: translation only.
    public class Transform : Component
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 eulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                Engine.Refresh(gameObject);
            }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started, live;

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        // Unity's log, never the screen.
        public static void print(object message) => Console.Error.WriteLine(message);

        internal override Object Clone()
        {
            var copy = (MonoBehaviour)base.Clone();
            copy.awoken = copy.started = copy.live = false;
            return copy;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
