// Stand-in for Unity (not Unity itself): the frame loop, time, input, scenes and the player's settings.
using System.Collections;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> coroutines = new List<(MonoBehaviour, IEnumerator, float)>();
        internal static readonly List<(GameObject obj, float at)> destroys = new List<(GameObject, float)>();
        internal static (GameObject target, string message) mouse;
        internal static string sceneToLoad;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static void Frame()
        {
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour b in Live())
                if (!b.started && Alive(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            // FixedUpdate runs exactly once per frame in this stub. Unity may run it zero or
            // several times per frame.
            Each("FixedUpdate");
            Physics.Step();
            if (mouse.target) SendTo(mouse.target, mouse.message, null);
            Each("Update");
            foreach (var c in coroutines.ToList())
            {
                coroutines.Remove(c);
                if (!c.owner || !c.owner.gameObject.activeInHierarchy) continue;
                if (Due(c.at)) Resume(c.owner, c.routine);
                else coroutines.Add(c);
            }
            foreach (var d in destroys.ToList())
                if (Due(d.at))
                {
                    destroys.Remove(d);
                    Destroy(d.obj);
                }
            objects.RemoveAll(g => !g);
            behaviours.RemoveAll(b => !b);
            if (sceneToLoad != null) Load();
            Input.keys.Clear();
            Array.Clear(Input.buttons);
            mouse = default;
        }

        static void Load()
        {
            string name = sceneToLoad;
            sceneToLoad = null;
            foreach (GameObject g in objects) Destroy(g);
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            destroys.Clear();
            Physics.contacts.Clear();
            Input.axes.Clear();
            RenderSettings.skybox = null;
            SceneManager.scenes[name]();
        }

        static void Destroy(GameObject g)
        {
            if (!g) return;
            g.destroyed = true;
            foreach (Component c in g.components) c.destroyed = true;
            foreach (Transform child in g.transform) Destroy(child.gameObject);
            g.transform.parent = null;
        }

        static bool Due(float at) => Time.time + 1e-5f >= at;
        static MonoBehaviour[] Live() => behaviours.ToArray();
        static bool Alive(Behaviour b) => b && b.enabled && b.gameObject.activeInHierarchy;
        static void Each(string message)
        {
            foreach (MonoBehaviour b in Live()) if (b.started) Send(b, message);
        }

        // Messages are called by name, private ones too, on enabled behaviours of active objects.
        internal static void Send(MonoBehaviour b, string message, object arg = null)
        {
            if (!Alive(b)) return;
            var key = (b.GetType(), message);
            if (!methods.TryGetValue(key, out MethodInfo m))
                methods[key] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try { m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        internal static void SendTo(GameObject g, string message, object arg)
        {
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) Send(b, message, arg);
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                coroutines.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 1e-4f)));
        }
    }

    public static class Time
    {
        /// <summary>
        /// A fixed 0.02 in this stub. In Unity it is the measured time of the last frame.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static float time { get; internal set; }
    }

    public enum KeyCode { None, Tab, Escape, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8 }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly bool[] buttons = new bool[3];
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        public static bool GetMouseButtonDown(int button) => buttons[button];
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static CursorLockMode lockState { get; set; }
        public static bool visible { get; set; } = true;
    }

    public static class Application
    {
        public static bool isEditor => false;
        public static void Quit() => Host.Running = false;
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;
        public static bool fullScreen { get; set; }
        public static void SetResolution(int width, int height, bool fullscreen) => (Screen.width, Screen.height, fullScreen) = (width, height, fullscreen);
    }

    /// <summary>Reads key=value lines from playerprefs.txt in the working folder.</summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// This stub reads a text file in the working folder. Unity keeps PlayerPrefs in platform
        /// storage.
        /// </summary>
        public static int GetInt(string key, int defaultValue)
        {
            if (!File.Exists("playerprefs.txt")) return defaultValue;
            foreach (string line in File.ReadAllLines("playerprefs.txt"))
                if (line.Split('=') is [var k, var v] && k.Trim() == key) return int.Parse(v);
            return defaultValue;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogException(Exception e)
        {
            Host.Errors.Add(e.ToString());
            Console.WriteLine("error: " + e);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        /// <summary>Registers a scene by the code that builds it, as a built player's scene list holds it.</summary>
        public static void AddScene(string name, Action build) => scenes[name] = build;

        // As in Unity, the scene changes at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            if (!scenes.ContainsKey(sceneName)) throw new ArgumentException($"Scene '{sceneName}' is not in the build");
            Engine.sceneToLoad = sceneName;
        }
    }
}
