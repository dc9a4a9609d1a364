// Stand-in for the Unity engine (UnityEngine, .SceneManagement, .SocialPlatforms): the members the
// game's scripts call, plus the host's part (Host.Run, AddComponent, Instantiate, the prefab table).
// It renders nothing; it runs the scripts' lifecycle, coroutines, Invoke timers and tickers in time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }

    /// <summary>The host's part: runs the player loop and holds the assets that the editor would.</summary>
    public static class Host
    {
        public static float time;
        /// <summary>Prefabs by Resources path, handed in by the host as the editor's assets.</summary>
        public static readonly Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        /// <summary>Per-frame work of tweens and skeletons; a ticker that returns false is dropped.</summary>
        internal static readonly List<Func<float, bool>> tickers = new List<Func<float, bool>>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(float at, MonoBehaviour owner, string method, Object target)> timers = new List<(float, MonoBehaviour, string, Object)>();

        /// <summary>Takes a host-made object out of the scene, as an asset that loading a scene keeps.</summary>
        public static GameObject Asset(GameObject go)
        {
            objects.Remove(go);
            return go;
        }

        /// <summary>The editor's part of a scene: each unassigned public reference of the component to an
        /// engine object (GameObject, Transform, UI) gets a new child named after the field, and an
        /// array gets length of them.</summary>
        public static void Wire(Component component, int length = 1)
        {
            foreach (FieldInfo f in component.GetType().GetFields())
            {
                Type type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
                if (f.GetValue(component) != null || f.IsStatic || !(type == typeof(GameObject)
                    || typeof(Component).IsAssignableFrom(type) && type.Namespace?.StartsWith("UnityEngine") == true)) continue;
                Object Make(string name)
                {
                    var go = new GameObject(name);
                    go.transform.SetParent(component.transform, false);
                    return type == typeof(GameObject) ? go : typeof(Transform).IsAssignableFrom(type) ? go.transform : go.Attach(type);
                }
                if (!f.FieldType.IsArray) { f.SetValue(component, Make(f.Name)); continue; }
                var array = Array.CreateInstance(type, length);
                for (int i = 0; i < length; i++) array.SetValue(Make(f.Name + i), i);
                f.SetValue(component, array);
            }
        }

        /// <summary>Runs the player loop for the given time in frames of dt seconds.</summary>
        public static void Run(float seconds, float dt = 1f / 60f)
        {
            float end = time + seconds - dt / 2;
            while (time < end)
            {
                time += dt;
                foreach (var b in behaviours.ToArray())
                {
                    if (b.destroyed || !b.isActiveAndEnabled) continue;
                    if (!b.started) { b.started = true; b.Call("Start"); }
                }
                // Only Start and Update are called in this stub's frames, whereas Unity also calls
                // FixedUpdate and LateUpdate.
                foreach (var b in behaviours.ToArray())
                    if (!b.destroyed && b.isActiveAndEnabled) b.Call("Update");
                foreach (var t in timers.Where(t => t.at <= time).ToArray())
                {
                    timers.Remove(t);
                    if (t.method == null) Object.DestroyImmediate(t.target);
                    else if (!t.owner.destroyed) t.owner.Call(t.method);
                }
                foreach (var c in coroutines.ToArray()) c.Step();
                foreach (var tick in tickers.ToArray())
                    if (!tick(dt)) tickers.Remove(tick);
            }
        }
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        public static bool operator ==(Object a, Object b) =>
            a is null ? b is null || b.destroyed : b is null ? a.destroyed : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Instantiate(original, null);
            (copy as GameObject).transform.position = position;
            return copy;
        }

        /// <summary>Clones a GameObject with its children and components; references that point inside
        /// the original are pointed at the clone, and serialized plain classes are copied.</summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            // Only a GameObject can be cloned in this stub, whereas Unity also accepts a
            // component, cloning its GameObject and returning the copy's component.
            var source = original as GameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, map);
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
                foreach (FieldInfo f in SerializedFields(pair.Key.GetType()))
                    f.SetValue(pair.Value, CloneValue(f.GetValue(pair.Key), map));
            copy.name = source.name + "(Clone)";
            if (parent != null) copy.transform.SetParent(parent, false);
            copy.active = source.activeSelf;
            if (copy.activeInHierarchy) copy.Activate();
            return copy as T;
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, false);
            map[source] = copy;
            Transform st = source.transform, ct = copy.transform;
            map[st] = ct;
            ct.localPosition = st.localPosition; ct.localScale = st.localScale; ct.eulerAngles = st.eulerAngles;
            ((RectTransform)ct).anchoredPosition = ((RectTransform)st).anchoredPosition;
            foreach (Component c in source.components.Skip(1)) map[c] = copy.Attach(c.GetType());
            foreach (Transform child in st.children)
            {
                GameObject cc = CloneTree(child.gameObject, map);
                cc.transform.SetParent(ct, false);
                cc.active = child.gameObject.activeSelf;
            }
            return copy;
        }

        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly)
                        yield return f;
        }

        static object CloneValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out Object c) ? c : o;
                case Array a:
                    var array = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) array.SetValue(CloneValue(a.GetValue(i), map), i);
                    return array;
                case IList l when value.GetType().IsGenericType:
                    var list = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object e in l) list.Add(CloneValue(e, map));
                    return list;
            }
            Type type = value.GetType();
            if (type.IsValueType || type == typeof(string) || !type.IsDefined(typeof(SerializableAttribute), false)) return value;
            object copy = Activator.CreateInstance(type);
            foreach (FieldInfo f in SerializedFields(type)) f.SetValue(copy, CloneValue(f.GetValue(value), map));
            return copy;
        }

        /// <summary>
        /// Destruction happens at once in this stub, whereas Unity's Destroy defers it until the
        /// end of the current frame.
        /// </summary>
        public static void Destroy(Object obj) => DestroyImmediate(obj);

        public static void Destroy(Object obj, float t) => Host.timers.Add((Host.time + t, null, null, obj));

        internal static void DestroyImmediate(Object obj)
        {
            // Destroying a component here destroys its whole GameObject, and neither OnDisable nor
            // OnDestroy is called. Unity removes only that component and calls both.
            if (obj is Component c) obj = c.gameObject;
            if (obj is GameObject go && !go.destroyed)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyImmediate(child.gameObject);
                go.transform.SetParent(null);
                go.destroyed = true;
                Host.objects.Remove(go);
                foreach (Component comp in go.components)
                {
                    comp.destroyed = true;
                    if (comp is MonoBehaviour b) Host.behaviours.Remove(b);
                }
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        public bool activeSelf => active;

        public GameObject(string name = "GameObject") : this(name, true) { }

        internal GameObject(string name, bool active)
        {
            this.name = name;
            this.active = active;
            // Every GameObject gets a RectTransform in this stub, whereas in Unity only UI objects
            // have one and others have a plain Transform.
            Attach(typeof(RectTransform));
            Host.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal Component Attach(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour b) Host.behaviours.Add(b);
            return c;
        }

        public T AddComponent<T>() where T : Component
        {
            var c = (T)Attach(typeof(T));
            if (activeInHierarchy && c is MonoBehaviour b) b.Activate();
            return c;
        }

        /// <summary>
        /// Deactivating calls no OnDisable in this stub, whereas Unity calls it on each enabled
        /// behaviour that leaves the active hierarchy.
        /// </summary>
        public void SetActive(bool value)
        {
            bool before = activeInHierarchy;
            active = value;
            if (!before && activeInHierarchy) Activate();
        }

        /// <summary>Awake and OnEnable, as on activation, for each behaviour of the tree that is now active.</summary>
        internal void Activate()
        {
            foreach (Component c in components.ToArray()) (c as MonoBehaviour)?.Activate();
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.activeSelf) child.gameObject.Activate();
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            // Inactive children are searched too in this stub, whereas Unity's
            // GetComponentInChildren with no arguments returns only components on active
            // GameObjects.
            return found != null ? found : transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class Collider2D : Behaviour { }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 eulerAngles;

        public Transform parent { get => parentTransform; set => SetParent(value); }
        public Transform root => parentTransform == null ? this : parentTransform.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public int GetSiblingIndex() => parentTransform == null ? 0 : parentTransform.children.IndexOf(this);

        public Vector3 position
        {
            // World position is the plain sum of local positions up the chain in this stub,
            // whereas Unity also applies each parent's rotation and scale.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = p;
            p?.children.Add(this);
            if (worldPositionStays) position = world;
        }

        /// <summary>
        /// Angles are added directly in this stub, whereas Unity's Rotate composes the rotation in
        /// local space.
        /// </summary>
        public void Rotate(Vector3 euler) => eulerAngles = eulerAngles + euler;
        public void SetAsFirstSibling() => SetSiblingIndex(0);
        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

        public void SetSiblingIndex(int index)
        {
            if (parentTransform == null) return;
            parentTransform.children.Remove(this);
            parentTransform.children.Insert(Math.Min(index, parentTransform.children.Count), this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>
        /// A Start that returns IEnumerator is invoked, but its iterator is dropped, so its body
        /// never runs here. Unity runs such a Start as a coroutine.
        /// </summary>
        internal void Call(string method) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke(this, null);

        internal void Activate()
        {
            if (!awoken) { awoken = true; Call("Awake"); }
            if (enabled && !destroyed) Call("OnEnable");
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine(this, routine);
            Host.coroutines.Add(c);
            c.Step();
            return c;
        }

        public void StopCoroutine(IEnumerator routine) => Host.coroutines.RemoveAll(c => c.routine == routine);
        public void Invoke(string methodName, float time) => Host.timers.Add((Host.time + time, this, methodName, null));
        public void CancelInvoke(string methodName) => Host.timers.RemoveAll(t => t.owner == this && t.method == methodName);
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }

    public class Coroutine : YieldInstruction
    {
        internal readonly IEnumerator routine;
        readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        float waitUntil;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
            stack.Push(routine);
        }

        /// <summary>Runs the routine to its next yield, once its wait is over; nested routines run inside it.</summary>
        internal void Step()
        {
            // A routine keeps stepping while its owner's GameObject is inactive in this stub. In
            // Unity, deactivating the GameObject stops all its coroutines.
            if (owner.destroyed || !Host.coroutines.Contains(this)) { Host.coroutines.Remove(this); return; }
            if (Host.time < waitUntil) return;
            while (stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                if (!top.MoveNext())
                {
                    stack.Pop();
                    continue;
                }
                if (!Host.coroutines.Contains(this)) return;
                switch (top.Current)
                {
                    case WaitForSeconds w: waitUntil = Host.time + w.seconds; return;
                    case IEnumerator nested: stack.Push(nested); return;
                    // A yielded Coroutine lands here and resumes the routine on the next frame in
                    // this stub, whereas Unity waits until that coroutine has finished.
                    default: return;
                }
            }
            Host.coroutines.Remove(this);
        }
    }

    [Serializable]
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 right => new Vector2(1, 0);
        public float magnitude => (float)Math.Sqrt(x * x + y * y);
        public Vector2 normalized => magnitude > 1e-5f ? new Vector2(x / magnitude, y / magnitude) : zero;
        public static float Dot(Vector2 a, Vector2 b) => a.x * b.x + a.y * b.y;

        public static float Angle(Vector2 from, Vector2 to)
        {
            float d = from.magnitude * to.magnitude;
            return d < 1e-15f ? 0f : Mathf.Acos(Mathf.Clamp(Dot(from, to) / d, -1f, 1f)) * 180f / Mathf.PI;
        }

        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    [Serializable]
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * t;
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    [Serializable]
    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1, 1);
        public static Color Lerp(Color x, Color y, float t) =>
            new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t);
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
        public static float Acos(float f) => (float)Math.Acos(f);
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();
        /// <summary>Values a test pins: while any is queued, Range answers the next one instead of a roll.</summary>
        public static readonly Queue<float> Pinned = new Queue<float>();
        public static float Range(float min, float max) => Pinned.Count > 0 ? Pinned.Dequeue() : min + (float)generator.NextDouble() * (max - min);
        public static int Range(int min, int max) => Pinned.Count > 0 ? (int)Pinned.Dequeue() : max <= min ? min : generator.Next(min, max);
    }

    public static class Debug
    {
        /// <summary>Every logged line, for the host to read.</summary>
        public static readonly List<string> Messages = new List<string>();
        public static void Log(object message) { Messages.Add(message + ""); Console.WriteLine(message); }
        public static void LogError(object message) => Log(message);
    }

    public class Sprite : Object { }
    public class Material : Object { }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        public static Object Load(string path) => Load<Object>(path);

        /// <summary>Prefabs come from the host's table, text assets from the game's Resources data beside
        /// the program; a sprite that no file holds is a blank placeholder named by its path.</summary>
        public static T Load<T>(string path) where T : Object
        {
            if (Host.Prefabs.TryGetValue(path, out GameObject prefab)) return prefab as T;
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (typeof(T) == typeof(TextAsset) && file != null) return new TextAsset { name = path, text = File.ReadAllText(file) } as T;
            if (typeof(T) == typeof(Sprite)) return new Sprite { name = Path.GetFileName(path) } as T;
            return null;
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory and are lost when the program ends in this stub. Unity's
        /// PlayerPrefs keeps them on disk.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static void SetInt(string key, int value) => ints[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int v) ? v : defaultValue;
    }

    /// <summary>Fields only, public or [SerializeField], as Unity serializes them; objects are made
    /// without calling a constructor.</summary>
    public static class JsonUtility
    {
        class FieldsOnly : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type type) => Object.SerializedFields(type).Cast<MemberInfo>().ToList();

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty p = base.CreateProperty(member, memberSerialization);
                p.Readable = p.Writable = true;
                return p;
            }

            protected override JsonObjectContract CreateObjectContract(Type type)
            {
                JsonObjectContract c = base.CreateObjectContract(type);
                c.DefaultCreator = () => RuntimeHelpers.GetUninitializedObject(type);
                return c;
            }
        }

        static readonly JsonSerializerSettings settings = new JsonSerializerSettings { ContractResolver = new FieldsOnly() };
        public static string ToJson(object obj, bool prettyPrint = false) => JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, settings);
        public static T FromJson<T>(string json) => JsonConvert.DeserializeObject<T>(json, settings);
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
    }

    /// <summary>Real HTTP through HttpClient (it honours http_proxy); a coroutine that yields it waits
    /// until the request is done.</summary>
    public class WWW : CustomYieldInstruction
    {
        static readonly HttpClient client = new HttpClient();
        readonly System.Threading.Tasks.Task<string> request;

        public WWW(string url) : this(url, null) { }

        public WWW(string url, WWWForm form)
        {
            request = form == null ? client.GetStringAsync(url) : Post(url, form);
        }

        static async System.Threading.Tasks.Task<string> Post(string url, WWWForm form)
        {
            HttpResponseMessage response = await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsStringAsync();
        }

        public override bool keepWaiting
        {
            get
            {
                ((IAsyncResult)request).AsyncWaitHandle.WaitOne();
                return false;
            }
        }

        public string error => request.IsFaulted ? request.Exception.GetBaseException().Message : null;
        public string text => request.IsCompletedSuccessfully ? request.Result : string.Empty;
    }

    public enum RuntimePlatform { LinuxPlayer }

    public static class Application
    {
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static string version = "1.0";
    }

    public static class Social
    {
        public static SocialPlatforms.ISocialPlatform Active;
        public static SocialPlatforms.ILocalUser localUser => Active.localUser;
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        string id { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static Scene active;
        public static Scene GetActiveScene() => active;

        /// <summary>Scenes are not written: this records the scene's name and ends the current scene's objects.</summary>
        public static void LoadScene(string sceneName)
        {
            active.name = sceneName;
            // The old scene's root objects are destroyed at once, inside LoadScene, in this stub,
            // whereas Unity finishes the load in a later frame.
            foreach (GameObject go in Host.objects.Where(o => o.transform.parent == null).ToArray()) Object.DestroyImmediate(go);
        }
    }
}

namespace UnityEngine.EventSystems { }
namespace UnityEngine.Rendering { }
namespace UnityEngine.Networking { }
