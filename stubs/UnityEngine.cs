// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.EventSystems): only the
// members the game calls, plus one host-facing class, Engine, that steps frames, taps and prints the
// screen. Nothing is drawn and no sound is made.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class Object
    {
        internal bool _destroyed;

        public string name { get; set; }

        public static void Destroy(Object obj)
        {
            if (obj != null)
            {
                Engine._toDestroy.Add(obj);
            }
        }

        /// <summary>
        /// Only the root's component types are copied here, each made fresh with default field
        /// values, and children are not cloned. Unity's Instantiate copies the whole hierarchy with
        /// its serialized field values.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            Component component = original as Component;
            GameObject copy = new GameObject(original.name);
            foreach (Component c in component.gameObject._components)
            {
                if (!(c is Transform))
                {
                    copy.AddComponent(c.GetType());
                }
            }
            return copy.GetComponent(original.GetType()) as T;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a._destroyed;
            bool bNull = ReferenceEquals(b, null) || b._destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

    }

    public class GameObject : Object
    {
        internal List<Component> _components = new List<Component>();
        internal bool _template;
        private RectTransform _transform;

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform here. In Unity, new GameObject(name) gets a plain
            // Transform, and a RectTransform only when a UI component needs one.
            _transform = new RectTransform();
            _transform._gameObject = this;
            _components.Add(_transform);
            Engine._objects.Add(this);
        }

        public Transform transform
        {
            get { return _transform; }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Only Awake is called here, while Unity also calls OnEnable right after Awake when the
        /// object is active and the component enabled.
        /// </summary>
        internal Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            component._gameObject = this;
            _components.Add(component);
            if (component is MonoBehaviour && !_template)
            {
                Engine.Call(component, "Awake");
            }
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return GetComponent(typeof(T)) as T;
        }

        internal Component GetComponent(Type type)
        {
            foreach (Component c in _components)
            {
                if (type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject _gameObject;

        public GameObject gameObject
        {
            get { return _gameObject; }
        }

        public Transform transform
        {
            get { return _gameObject.transform; }
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            Engine.Walk(_gameObject, delegate(GameObject go)
            {
                foreach (Component c in go._components)
                {
                    if (c is T)
                    {
                        found.Add((T)(object)c);
                    }
                }
            });
            return found.ToArray();
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field here, so setting it calls no OnEnable or OnDisable, as Unity's enabled
        /// property does.
        /// </summary>
        public bool enabled = true;
    }

    public class Coroutine
    {
        internal IEnumerator _routine;
        internal MonoBehaviour _owner;
        internal object _waitFor;
        internal float _resumeAt;
        internal int _resumeFrame;
        internal bool _done;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool _started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine();
            coroutine._routine = routine;
            coroutine._owner = this;
            Engine.Resume(coroutine);
            if (!coroutine._done)
            {
                Engine._coroutines.Add(coroutine);
            }
            return coroutine;
        }
    }

    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal float _seconds;

        public WaitForSeconds(float seconds)
        {
            _seconds = seconds;
        }
    }

    public class Transform : Component
    {
        internal Transform _parent;
        internal List<Transform> _children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Vector3 localEulerAngles { get; set; }

        /// <summary>
        /// Local position, scale and rotation stay as they are here. Unity's one-argument SetParent
        /// keeps the world position and changes the local values to match.
        /// </summary>
        public void SetParent(Transform parent)
        {
            if (_parent != null)
            {
                _parent._children.Remove(this);
            }
            _parent = parent;
            if (parent != null)
            {
                parent._children.Add(this);
            }
        }

        public int childCount
        {
            get { return _children.Count; }
        }

        public Transform GetChild(int index)
        {
            return _children[index];
        }

        public void SetSiblingIndex(int index)
        {
            if (_parent != null)
            {
                _parent._children.Remove(this);
                _parent._children.Insert(Math.Min(index, _parent._children.Count), this);
            }
        }

        public void SetAsLastSibling()
        {
            SetSiblingIndex(int.MaxValue);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 one
        {
            get { return new Vector2(1, 1); }
        }

        public static Vector2 operator +(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x + b.x, a.y + b.y);
        }

        public static Vector2 operator *(Vector2 a, float f)
        {
            return new Vector2(a.x * f, a.y * f);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero
        {
            get { return new Vector3(0, 0, 0); }
        }

        public static Vector3 one
        {
            get { return new Vector3(1, 1, 1); }
        }

        public static Vector3 forward
        {
            get { return new Vector3(0, 0, 1); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float f)
        {
            return new Vector3(a.x * f, a.y * f, a.z * f);
        }

        public static Vector3 operator *(float f, Vector3 a)
        {
            return a * f;
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white
        {
            get { return new Color(1, 1, 1); }
        }

        public static Color black
        {
            get { return new Color(0, 0, 0); }
        }
    }

    public struct Color32
    {
        public byte r;
        public byte g;
        public byte b;
        public byte a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Color32 c)
        {
            return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
        }
    }

    public enum TextAnchor
    {
        MiddleLeft, MiddleCenter
    }

    public static class Mathf
    {
        public static int Min(int a, int b)
        {
            return Math.Min(a, b);
        }

        public static float Clamp(float value, float min, float max)
        {
            return Math.Clamp(value, min, max);
        }

        public static bool Approximately(float a, float b)
        {
            // The tolerance differs from Unity's. Here it is 1e-6 times the larger of 1 and the
            // larger magnitude, plus 1e-6, so 0 and 1.5e-6 count as equal. Unity uses 1e-6 times
            // the larger magnitude, with a floor of eight times Mathf.Epsilon, and calls those two
            // different.
            return Math.Abs(a - b) < 1e-6f * Math.Max(1f, Math.Max(Math.Abs(a), Math.Abs(b))) + 1e-6f;
        }
    }

    public static class Random
    {
        private static System.Random _random = new System.Random();

        public static int Range(int min, int max)
        {
            return _random.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            // max is never returned here, as NextDouble stays below 1, while Unity's float Range
            // includes max.
            return min + (float)_random.NextDouble() * (max - min);
        }
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        /// <summary>
        /// Setting this changes nothing here, while in Unity NeverSleep keeps the device's screen
        /// from dimming.
        /// </summary>
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public class Camera : Behaviour
    {
    }

    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }
    }

    public static class Application
    {
        /// <summary>
        /// Setting this changes no timing here, since frames come only from Engine.Step, while
        /// Unity's player aims for this frame rate.
        /// </summary>
        public static int targetFrameRate = -1;

        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(Engine.DataPath);
                return Engine.DataPath;
            }
        }
    }

    public static class PlayerPrefs
    {
        private static Dictionary<string, string> _values;
        private static string _file;

        private static Dictionary<string, string> Values
        {
            get
            {
                string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
                if (_values == null || _file != file)
                {
                    _file = file;
                    _values = new Dictionary<string, string>();
                    if (File.Exists(file))
                    {
                        foreach (string line in File.ReadAllLines(file))
                        {
                            int split = line.IndexOf('=');
                            _values[Uri.UnescapeDataString(line.Substring(0, split))] = Uri.UnescapeDataString(line.Substring(split + 1));
                        }
                    }
                }
                return _values;
            }
        }

        private static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in _values)
            {
                lines.Add(Uri.EscapeDataString(pair.Key) + "=" + Uri.EscapeDataString(pair.Value ?? string.Empty));
            }
            File.WriteAllLines(_file, lines);
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static string GetString(string key)
        {
            string value;
            return Values.TryGetValue(key, out value) ? value : string.Empty;
        }

        public static void SetString(string key, string value)
        {
            // The file is rewritten on each set and delete here. Unity keeps changes in memory
            // until PlayerPrefs.Save or quitting writes them.
            Values[key] = value;
            Save();
        }

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
            Save();
        }
    }

    public class Sprite : Object
    {
        internal Vector2 _size;
    }

    public class Texture : Object
    {
        internal Vector2 _size;
    }

    public class Texture2D : Texture
    {
    }

    public class AudioClip : Object
    {
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            // For a component type no file is read here: any path gives a blank template object
            // with a fresh component and no children. Unity loads the prefab at that path and
            // gives null when none exists.
            if (typeof(Component).IsAssignableFrom(typeof(T)))
            {
                GameObject template = new GameObject(Path.GetFileName(path));
                template._template = true;
                Engine._objects.Remove(template);
                return (T)(object)(template.GetComponent(typeof(T)) ?? template.AddComponent(typeof(T)));
            }

            string folder = Path.Combine(Engine.ResourcesPath, Path.GetDirectoryName(path));
            string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*") : new string[0];
            if (files.Length == 0)
            {
                Debug.LogWarning("Resources.Load: missing " + path);
                return null;
            }

            // Only the name is set here, plus a sprite's size from the PNG header, while Unity
            // loads the asset's data.
            Object asset = (Object)Activator.CreateInstance(typeof(T));
            asset.name = Path.GetFileName(path);
            if (asset is Sprite)
            {
                ((Sprite)asset)._size = Engine.PngSize(File.ReadAllBytes(files[0]));
            }
            return (T)asset;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        private bool _playing;

        public void Play()
        {
            _playing = true;
            Debug.Log("Audio: play " + (clip == null ? "nothing" : clip.name) + (loop ? " (loop)" : string.Empty));
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            Debug.Log("Audio: play " + (oneShot == null ? "nothing" : oneShot.name));
        }

        /// <summary>
        /// Once Play has run this stays true here, since no clip ever ends. In Unity it turns false
        /// when a non-looping clip finishes.
        /// </summary>
        public bool isPlaying
        {
            get { return _playing; }
        }
    }

    public class WWW : YieldInstruction
    {
        private Task<HttpResponseMessage> _task;
        private byte[] _bytes;
        private string _error;
        private static HttpClient _client = new HttpClient();

        public WWW(string url)
        {
            foreach (KeyValuePair<string, string> map in Engine.UrlMap)
            {
                if (url.StartsWith(map.Key))
                {
                    url = map.Value + url.Substring(map.Key.Length);
                }
            }
            _task = _client.GetAsync(url);
        }

        public bool isDone
        {
            get { return _task.IsCompleted; }
        }

        /// <summary>
        /// Reading error, bytes or text waits here for the response to arrive. Unity's WWW does not
        /// wait, and these are meant to be read once isDone is true.
        /// </summary>
        private void Finish()
        {
            if (_bytes != null || _error != null)
            {
                return;
            }
            try
            {
                HttpResponseMessage response = _task.Result;
                _bytes = response.Content.ReadAsByteArrayAsync().Result;
                _error = response.IsSuccessStatusCode ? string.Empty : (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                _bytes = new byte[0];
                _error = e.GetBaseException().Message;
            }
        }

        public string error
        {
            get { Finish(); return _error; }
        }

        public byte[] bytes
        {
            get { Finish(); return _bytes; }
        }

        public string text
        {
            get { return System.Text.Encoding.UTF8.GetString(bytes); }
        }

        public Texture2D texture
        {
            get
            {
                // Only the width and height from the PNG header are kept here, while Unity decodes
                // the image into pixels.
                Texture2D texture = new Texture2D();
                texture._size = Engine.PngSize(bytes);
                return texture;
            }
        }
    }

    /// <summary>
    /// Host-facing, not in Unity: settings, the frame loop, taps and the screen's text.
    /// </summary>
    public static class Engine
    {
        public const float FixedStep = 0.02f;

        // Where persistentDataPath and PlayerPrefs live, where Resources are read, and URL prefixes
        // that WWW rewrites (like a hosts file).
        public static string DataPath = Path.Combine(Path.GetTempPath(), "game-data");
        public static string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
        public static Dictionary<string, string> UrlMap = new Dictionary<string, string>();

        internal static List<GameObject> _objects = new List<GameObject>();
        internal static List<Object> _toDestroy = new List<Object>();
        internal static List<Coroutine> _coroutines = new List<Coroutine>();
        private static List<Action> _later = new List<Action>();
        private static float _fixedTime;
        private static int _frame;
        private static Dictionary<string, MethodInfo> _methods = new Dictionary<string, MethodInfo>();

        /// <summary>
        /// Runs the action on the next frame (for the service stand-ins).
        /// </summary>
        public static void Later(Action action)
        {
            _later.Add(action);
        }

        public static void Step(float deltaTime)
        {
            _frame++;
            // Only what was queued before this frame runs in it.
            List<Action> later = _later;
            _later = new List<Action>();
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;

            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (!behaviour._started && Live(behaviour))
                {
                    behaviour._started = true;
                    Call(behaviour, "Start");
                }
            }

            Broadcast("Update");
            // FixedUpdate runs after Update here, and Time.time and Time.deltaTime keep the
            // frame's values inside it. Unity runs a frame's FixedUpdate calls before Update and
            // gives the fixed time and fixed step inside FixedUpdate.
            while (_fixedTime + FixedStep <= Time.time)
            {
                _fixedTime += FixedStep;
                Broadcast("FixedUpdate");
            }

            foreach (Coroutine coroutine in _coroutines.ToArray())
            {
                if (!coroutine._done && Ready(coroutine))
                {
                    Resume(coroutine);
                }
            }
            _coroutines.RemoveAll(delegate(Coroutine c) { return c._done; });

            Broadcast("LateUpdate");

            foreach (Action action in later)
            {
                Guard(action);
            }

            List<Object> toDestroy = _toDestroy;
            _toDestroy = new List<Object>();
            foreach (Object obj in toDestroy)
            {
                Kill(obj);
            }
        }

        /// <summary>
        /// No OnDisable or OnDestroy is called here, though Unity calls them for destroyed
        /// behaviours. A Transform also takes its whole object with it, while Unity refuses to
        /// destroy a Transform and logs an error.
        /// </summary>
        private static void Kill(Object obj)
        {
            Component component = obj as Component;
            if (component != null && !(component is Transform))
            {
                component._destroyed = true;
                component.gameObject._components.Remove(component);
                return;
            }
            GameObject go = component != null ? component.gameObject : (GameObject)obj;
            go.transform.SetParent(null);
            Walk(go, delegate(GameObject child)
            {
                child._destroyed = true;
                foreach (Component c in child._components)
                {
                    c._destroyed = true;
                }
                _objects.Remove(child);
            });
        }

        private static bool Live(MonoBehaviour behaviour)
        {
            return !behaviour._destroyed && behaviour.enabled;
        }

        private static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in _objects.ToArray())
            {
                foreach (Component c in go._components)
                {
                    if (c is MonoBehaviour)
                    {
                        list.Add((MonoBehaviour)c);
                    }
                }
            }
            return list;
        }

        private static void Broadcast(string method)
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour._started && Live(behaviour))
                {
                    Call(behaviour, method);
                }
            }
        }

        internal static void Call(Component target, string method)
        {
            string key = target.GetType().FullName + "." + method;
            MethodInfo info;
            if (!_methods.TryGetValue(key, out info))
            {
                for (Type type = target.GetType(); type != null && info == null; type = type.BaseType)
                {
                    info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                _methods[key] = info;
            }
            if (info != null)
            {
                Guard(delegate { info.Invoke(target, null); });
            }
        }

        private static bool Ready(Coroutine coroutine)
        {
            object wait = coroutine._waitFor;
            if (wait is WWW)
            {
                return ((WWW)wait).isDone;
            }
            if (wait is Coroutine)
            {
                return ((Coroutine)wait)._done;
            }
            return Time.time >= coroutine._resumeAt && _frame >= coroutine._resumeFrame;
        }

        internal static void Resume(Coroutine coroutine)
        {
            bool moved = false;
            Guard(delegate { moved = !coroutine._owner._destroyed && coroutine._routine.MoveNext(); });
            if (!moved)
            {
                coroutine._done = true;
                return;
            }
            coroutine._waitFor = coroutine._routine.Current;
            WaitForSeconds seconds = coroutine._waitFor as WaitForSeconds;
            coroutine._resumeAt = seconds != null ? Time.time + seconds._seconds : Time.time;
            coroutine._resumeFrame = _frame + 1;
        }

        // As in Unity, an exception is logged and the frame goes on.
        private static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.Log("Exception: " + (e is TargetInvocationException ? e.InnerException : e));
            }
        }

        internal static void Walk(GameObject go, Action<GameObject> visit)
        {
            visit(go);
            foreach (Transform child in go.transform._children.ToArray())
            {
                Walk(child.gameObject, visit);
            }
        }

        internal static Vector2 PngSize(byte[] png)
        {
            if (png.Length < 24)
            {
                return new Vector2(0, 0);
            }
            return new Vector2((png[16] << 24) | (png[17] << 16) | (png[18] << 8) | png[19], (png[20] << 24) | (png[21] << 16) | (png[22] << 8) | png[23]);
        }

        // A layer is a root object with visible graphics below it; later roots draw above earlier ones.
        private static List<GameObject> Layers()
        {
            List<GameObject> layers = new List<GameObject>();
            foreach (GameObject go in _objects)
            {
                if (go.transform._parent == null && Lines(go).Count > 0)
                {
                    layers.Add(go);
                }
            }
            return layers;
        }

        private static List<string> Lines(GameObject layer)
        {
            List<string> lines = new List<string>();
            Walk(layer, delegate(GameObject go)
            {
                UI.Image image = go.GetComponent<UI.Image>();
                UI.Text text = go.GetComponent<UI.Text>();
                if (image != null && image.enabled && image.sprite != null)
                {
                    lines.Add("  " + image.sprite.name);
                }
                if (text != null && text.enabled && !string.IsNullOrEmpty(text.text))
                {
                    lines.Add("  \"" + text.text + "\"");
                }
            });
            return lines;
        }

        /// <summary>
        /// Each visible Image's sprite name and each Text's text, layer by layer.
        /// </summary>
        public static string Describe()
        {
            System.Text.StringBuilder screen = new System.Text.StringBuilder();
            foreach (GameObject layer in Layers())
            {
                screen.AppendLine("[" + layer.name + "]");
                foreach (string line in Lines(layer))
                {
                    screen.AppendLine(line);
                }
            }
            return screen.ToString();
        }

        /// <summary>
        /// Sends pointer down, up and click to the topmost visible clickable of the topmost layer
        /// whose Image sprite or child Text is the name. False when there is none.
        /// </summary>
        public static bool Tap(string name)
        {
            List<GameObject> layers = Layers();
            if (layers.Count == 0)
            {
                return false;
            }
            GameObject target = null;
            Walk(layers[layers.Count - 1], delegate(GameObject go)
            {
                UI.Image image = go.GetComponent<UI.Image>();
                if (go.GetComponent(typeof(EventSystems.IPointerClickHandler)) == null || image == null || !image.enabled)
                {
                    return;
                }
                bool match = image.sprite != null && image.sprite.name == name;
                foreach (UI.Text text in go.transform.GetComponentsInChildren<UI.Text>(true))
                {
                    match = match || (text.enabled && text.text == name);
                }
                if (match)
                {
                    target = go;
                }
            });
            if (target == null)
            {
                return false;
            }
            EventSystems.PointerEventData data = new EventSystems.PointerEventData();
            Guard(delegate { Press(target, data); });
            return true;
        }

        private static void Press(GameObject target, EventSystems.PointerEventData data)
        {
            foreach (Component c in target._components.ToArray())
            {
                if (c is EventSystems.IPointerDownHandler)
                {
                    ((EventSystems.IPointerDownHandler)c).OnPointerDown(data);
                }
                if (c is EventSystems.IPointerUpHandler)
                {
                    ((EventSystems.IPointerUpHandler)c).OnPointerUp(data);
                }
                if (c is EventSystems.IPointerClickHandler)
                {
                    ((EventSystems.IPointerClickHandler)c).OnPointerClick(data);
                }
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;

        public RectTransform rectTransform
        {
            get { return (RectTransform)transform; }
        }
    }

    public class MaskableGraphic : Graphic
    {
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite;

        public void SetNativeSize()
        {
            if (sprite != null)
            {
                rectTransform.sizeDelta = sprite._size;
            }
        }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture;
    }

    public class Text : MaskableGraphic
    {
        public string text;
        public int fontSize;
        public TextAnchor alignment;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
