// Stand-in for the Unity engine: objects, components, the frame loop and scenes, in plain C#.
// Positions are world positions: a parent does not carry its children along. Parents have no
// rotation or scale of their own: SetParent(parent, false) keeps the position as an offset from the
// parent, and InverseTransformPoint gives that offset.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b) =>
            a is null ? b is null || b.destroyed : b is null ? a.destroyed : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();
        /// <summary>
        /// Gives the bare name, while Unity's ToString adds the type in parentheses after it.
        /// </summary>
        public override string ToString() => name;

        internal Object Copy() => (Object)MemberwiseClone();

        public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var copy = (T)Engine.Clone(original);
            var t = (copy as GameObject)?.transform ?? (copy as Component).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }

        /// <summary>
        /// Destruction here happens at once, with OnDestroy and removal from lookups, while Unity
        /// delays it until the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj) => Engine.Destroy(obj);

        /// <summary>The components of type T on active objects.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();

        public static void DontDestroyOnLoad(Object target) =>
            ((target as GameObject) ?? (target as Component).gameObject).kept = true;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, inScene = true, kept;
        public string tag = "Untagged";
        public Transform transform { get; internal set; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only Awake reaches components that have not yet woken. OnEnable and OnDisable are never
        /// sent, unlike Unity, and deactivating calls nothing.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
            if (value) Engine.Wake(this);
        }

        public T AddComponent<T>() where T : Component
        {
            var c = (T)Activator.CreateInstance(typeof(T), true);
            c.gameObject = this;
            if (c is Transform t)
            {
                // A RectTransform takes the place of the object's Transform.
                t.position = transform.position;
                t.children = transform.children;
                t.parent = transform.parent;
                components.Remove(transform);
                transform = t;
            }
            components.Add(c);
            Engine.Wake(this);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>()
        {
            var own = GetComponent<T>();
            if (own != null) return own;
            foreach (var child in transform.children)
            {
                if (!child.gameObject.active) continue;
                var found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default;
        }

        /// <summary>
        /// Matches the whole name only, while Unity's Find also accepts a slash-separated path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
        /// <summary>
        /// An undefined tag gives an empty array here, while Unity throws for a tag that is not in
        /// its tag list.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Call { target = this, method = methodName, due = Engine.now + time, rate = repeatRate });

        public bool IsInvoking(string methodName) => Engine.invokes.Any(c => c.target == this && c.method == methodName);
    }

    public class ScriptableObject : Object
    {
        /// <summary>
        /// No Awake or OnEnable is sent to the new instance, unlike Unity.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject => Activator.CreateInstance<T>();
    }

    /// <summary>
    /// The host's side of the engine: runs frames, marks prefabs and clears the world.
    /// </summary>
    public static class Engine
    {
        internal class Call { public MonoBehaviour target; public string method; public double due, rate; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Call> invokes = new List<Call>();
        internal static bool loading;
        /// <summary>The clock, kept in double so that frames of 0.1 s add up to whole seconds.</summary>
        internal static double now;
        /// <summary>Exceptions thrown by scripts' callbacks so far.</summary>
        public static int errors;

        /// <summary>Runs one frame of the given length, as the engine calls scripts.</summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            now += deltaTime;
            Time.time = (float)now;
            var live = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components)
                .OfType<Behaviour>().Where(b => b.awoken && b.enabled).ToList();
            foreach (var b in live.Where(b => !b.started && Alive(b)))
            {
                b.started = true;
                Send(b, "Start");
            }
            // Each frame runs FixedUpdate exactly once with the frame's own deltaTime, while Unity
            // runs it zero or more times at a fixed step. LateUpdate is never sent.
            foreach (var b in live.Where(Alive)) Send(b, "FixedUpdate");
            Physics.Step();
            foreach (var b in live.Where(Alive)) Send(b, "Update");
            foreach (var call in invokes.Where(c => c.due <= now).ToList())
            {
                if (call.rate < 0) invokes.Remove(call);
                else call.due += call.rate;
                Send(call.target, call.method);
            }
        }

        /// <summary>Takes an object and its children out of the scene: a prefab that only copies of it enter.</summary>
        public static GameObject Asset(GameObject prefab)
        {
            prefab.inScene = false;
            objects.Remove(prefab);
            foreach (var child in prefab.transform.children) Asset(child.gameObject);
            return prefab;
        }

        /// <summary>Destroys every object, those kept across scenes too.</summary>
        public static void Reset()
        {
            Clear(true);
            invokes.Clear();
        }

        internal static void Clear(bool all)
        {
            foreach (var g in objects.Where(g => g.transform.parent is null && (all || !g.kept)).ToList()) Destroy(g);
        }

        static bool Alive(Behaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        internal static void Send(Component target, string method, object arg = null)
        {
            for (var type = target.GetType(); type != typeof(Component); type = type.BaseType)
            {
                var m = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                    null, arg is null ? Type.EmptyTypes : new[] { arg.GetType() }, null);
                if (m is null) continue;
                try
                {
                    m.Invoke(target, arg is null ? null : new[] { arg });
                }
                catch (TargetInvocationException e)
                {
                    errors++;
                    Debug.LogError(e.InnerException);
                }
                return;
            }
        }

        /// <summary>Awake for each component that has come to an active object of the scene.</summary>
        internal static void Wake(GameObject go)
        {
            if (loading || !go.inScene || !go.activeInHierarchy) return;
            foreach (var c in go.components.Where(c => !c.awoken).ToList())
            {
                c.awoken = true;
                Send(c, "Awake");
            }
            foreach (var child in go.transform.children.ToList()) Wake(child.gameObject);
        }

        internal static void WakeAll()
        {
            foreach (var g in objects.Where(g => g.transform.parent is null).ToList()) Wake(g);
        }

        internal static void Destroy(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                objects.Remove(go);
                go.transform.parent?.children.Remove(go.transform);
                foreach (var child in go.transform.children.ToList()) Destroy(child.gameObject);
                foreach (var c in go.components.ToList()) Destroy(c);
            }
            else if (obj is Component c)
            {
                invokes.RemoveAll(call => call.target == c);
                if (c.awoken) Send(c, "OnDestroy");
                c.gameObject.components.Remove(c);
            }
        }

        /// <summary>
        /// Copies an object with its children and components; references inside the original point
        /// at the copy's own parts.
        /// </summary>
        internal static Object Clone(Object original)
        {
            // A ScriptableObject copy is shallow, so its arrays and lists stay shared with the
            // original, whereas Unity duplicates their serialized contents.
            if (original is ScriptableObject) return original.Copy();
            var go = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var copy = CopyTree(go, map);
            copy.name = go.name + "(Clone)";
            foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform))) Remap(c, map);
            Wake(copy);
            return map[original];
        }

        static GameObject CopyTree(GameObject go, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(go.name) { tag = go.tag, active = go.active };
            copy.components.Clear();
            map[go] = copy;
            foreach (var c in go.components)
            {
                // Every field is copied, private and unserialized ones too, and List fields stay
                // shared with the original. Unity copies only serialized fields and gives each
                // copy its own lists.
                var cc = (Component)c.Copy();
                cc.gameObject = copy;
                cc.awoken = cc.started = false;
                if (cc is Transform t)
                {
                    t.children = new List<Transform>();
                    t.parent = null;
                    copy.transform = t;
                }
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (var child in go.transform.children)
                CopyTree(child.gameObject, map).transform.SetParent(copy.transform);
            return copy;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (var type = c.GetType(); type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
            {
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var value = f.GetValue(c);
                    if (value is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(c, mapped);
                    else if (value is Events.UnityEvent e) f.SetValue(c, e.Copy());
                    else if (value is Array a)
                    {
                        var array = (Array)a.Clone();
                        for (int i = 0; i < array.Length; i++)
                            if (array.GetValue(i) is Object item && map.TryGetValue(item, out var m)) array.SetValue(m, i);
                        f.SetValue(c, array);
                    }
                }
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;
        internal List<Transform> children = new List<Transform>();

        public Transform parent { get; internal set; }
        public Quaternion localRotation { get => rotation; set => rotation = value; }
        public Vector3 localEulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            if (!worldPositionStays && p != null) position += p.position;
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }

        /// <summary>
        /// Subtracts positions only and ignores this transform's own rotation and scale, which
        /// Unity's InverseTransformPoint applies.
        /// </summary>
        public Vector3 InverseTransformPoint(Vector3 point) => point - position;

        public void Translate(Vector3 translation) => position += rotation * translation;

        public void LookAt(Vector3 worldPosition, Vector3 worldUp) =>
            rotation = Quaternion.LookRotation(worldPosition - position, worldUp);
    }

    public class RectTransform : Transform { }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class MultilineAttribute : Attribute { }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class CreateAssetMenuAttribute : Attribute { }
    public class ExecuteInEditMode : Attribute { }
    /// <summary>
    /// The required type is ignored: AddComponent never adds it, unlike Unity.
    /// </summary>
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public int buildIndex; }

    public static class SceneManager
    {
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static int active = -1;

        /// <summary>The host's builder of scene <paramref name="index"/>: it makes the scene's objects.</summary>
        public static void Register(int index, Action build) => scenes[index] = build;

        public static Scene GetActiveScene() => new Scene { buildIndex = active };

        /// <summary>
        /// Loads at once within the call, while Unity loads the scene at the next frame. An
        /// unregistered index throws KeyNotFoundException here.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.Clear(false);
            active = sceneBuildIndex;
            Engine.loading = true;
            try { scenes[sceneBuildIndex](); }
            finally { Engine.loading = false; }
            Engine.WakeAll();
        }
    }
}
