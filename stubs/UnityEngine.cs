// Stand-in for the Unity engine (UnityEngine), which no registry serves: the objects, components and
// behaviours that the game's scripts call, run in Unity's order. Nothing is rendered, nothing waits for real.
// It adds MonoBehaviour.RunFrame and Input.Press, with which the host (the example, the tests) runs a frame and
// presses a key; and SceneManager.sceneLoaded takes (string, LoadSceneMode), the scene's name in place of a Scene.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        bool _destroyed;

        public static void Destroy(Object obj)
        {
            // Unity defers the destruction to the end of the current frame. Here the object counts
            // as destroyed as soon as this call returns.
            obj.OnDestroy();
        }

        // The game instantiates prefabs only (GameObjects); a copy is a new GameObject of the same name.
        public static T Instantiate<T>(T original) where T : Object
        {
            // Unity's copy would carry the original's components and end its name in "(Clone)".
            // This one has only a Transform and the plain name.
            return (T)(Object)new GameObject(original.name);
        }

        internal virtual void OnDestroy()
        {
            _destroyed = true;
        }

        public static implicit operator bool(Object obj)
        {
            return obj != null && !obj._destroyed;
        }
    }

    public class GameObject : Object
    {
        static readonly List<GameObject> _scene = new List<GameObject>();
        readonly List<Component> _components = new List<Component>();
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            _scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            _components.Add(component);
            MonoBehaviour.Add(component as MonoBehaviour);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return _components.Find(c => c is T) as T;
        }

        internal void Collect<T>(List<T> found) where T : Component
        {
            foreach (Component c in _components)
            {
                if (c is T) found.Add((T)c);
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Collect(found);
            }
        }

        internal static void DestroyAll()
        {
            foreach (GameObject g in _scene.ToArray())
            {
                Destroy(g);
            }
        }

        internal override void OnDestroy()
        {
            base.OnDestroy();
            _scene.Remove(this);
            foreach (Component c in _components)
            {
                c.OnDestroy();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            List<T> found = new List<T>();
            gameObject.Collect(found);
            return found.ToArray();
        }
    }

    public class Transform : Component
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        /// <summary>
        /// Unlike Unity's world position, this is a plain field, so changing a parent's position
        /// does not move its children.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = new Quaternion(0, 0, 0, 1);

        public Transform parent
        {
            get { return _parent; }
            set
            {
                if (_parent != null) _parent.children.Remove(this);
                _parent = value;
                if (value != null) value.children.Add(this);
            }
        }

        public Vector3 forward
        {
            get { return rotation * new Vector3(0, 0, 1); }
            set { rotation = Quaternion.LookRotation(value); }
        }
    }

    public class MonoBehaviour : Component
    {
        static readonly List<MonoBehaviour> _behaviours = new List<MonoBehaviour>();
        static readonly List<(MonoBehaviour target, string method, float time)> _invokes = new List<(MonoBehaviour, string, float)>();
        bool _awoken;
        bool _started;

        internal static void Add(MonoBehaviour behaviour)
        {
            if (behaviour != null) _behaviours.Add(behaviour);
        }

        public void Invoke(string methodName, float time)
        {
            _invokes.Add((this, methodName, Time.time + time));
        }

        // One frame, in Unity's order: the Awakes of new behaviours, then their Starts, then every
        // Update and LateUpdate, then the Invokes that are due; game time goes on by Time.deltaTime.
        public static void RunFrame()
        {
            Time.time += Time.deltaTime;
            _behaviours.RemoveAll(b => !b);
            MonoBehaviour[] all = _behaviours.ToArray();
            foreach (MonoBehaviour b in all)
            {
                if (!b._awoken && b) { b._awoken = true; b.Send("Awake"); }
            }
            foreach (MonoBehaviour b in all)
            {
                if (!b._started && b) { b._started = true; b.Send("Start"); }
            }
            foreach (MonoBehaviour b in all)
            {
                if (b) b.Send("Update");
            }
            foreach (MonoBehaviour b in all)
            {
                if (b) b.Send("LateUpdate");
            }
            foreach (var due in _invokes.FindAll(i => i.time <= Time.time))
            {
                _invokes.Remove(due);
                if (due.target) due.target.Send(due.method);
            }
            Input.NextFrame();
        }

        void Send(string message)
        {
            for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                // Unity logs an error when an invoked method cannot be found. Here the message is
                // dropped silently.
                if (m == null) continue;
                try
                {
                    m.Invoke(this, null);
                }
                catch (TargetInvocationException e)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
                return;
            }
        }
    }

    public class AudioSource : Component
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    // There are no clips: a state is made on first use and keeps its speed.
    public class Animation : Component
    {
        readonly Dictionary<string, AnimationState> _states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name]
        {
            get
            {
                if (!_states.ContainsKey(name)) _states[name] = new AnimationState();
                return _states[name];
            }
        }

        public void Play(string animation)
        {
            _ = this[animation];
        }

        public void PlayQueued(string animation)
        {
            _ = this[animation];
        }
    }

    public class AnimationState
    {
        public float speed = 1f;
    }

    public class Renderer : Component
    {
        public Material[] materials;
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    public static class Resources
    {
        // A TextAsset from Resources/<path>.* beside the program; art is not in this code, so a texture or
        // a prefab is a blank placeholder named by its path.
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(TextAsset))
            {
                string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
                string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*") : new string[0];
                return files.Length == 0 ? null : new TextAsset(File.ReadAllText(files[0])) { name = path } as T;
            }
            // Unity returns null for an asset that is not found. Here any path gives an object.
            Object placeholder = typeof(T) == typeof(GameObject) ? new GameObject(path) : new Texture2D();
            placeholder.name = path;
            return placeholder as T;
        }
    }

    public static class Time
    {
        /// <summary>
        /// In Unity this varies from frame to frame. Here every frame lasts exactly one thirtieth
        /// of a second.
        /// </summary>
        public static float deltaTime { get { return 1f / 30f; } }

        public static float time { get; internal set; }
    }

    public enum KeyCode
    {
        A = 97
    }

    public static class Input
    {
        static KeyCode? _down;
        static KeyCode? _up;

        public static bool GetKeyDown(KeyCode key)
        {
            return _down == key;
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return _up == key;
        }

        // The host presses a key: it is down in the next frame and up in the one after.
        public static void Press(KeyCode key)
        {
            _down = key;
        }

        internal static void NextFrame()
        {
            _up = _down;
            _down = null;
        }
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Application
    {
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "LeafSoccer");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// This is fixed at false, while Unity reports whether the game runs on a mobile device.
        /// </summary>
        public static bool isMobilePlatform { get { return false; } }
    }
}
