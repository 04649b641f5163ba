// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): only the
// members that the scripts in src/ call, doing that work in memory, and Host, the player's part that
// the tests and the example use to run frames. No rendering, physics or sound output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Keeps all engine state in static fields, mostly on Host, so Destroy, Invoke, coroutines and
    /// scene loads take effect only as Host.Run steps frames, and that state lasts across runs
    /// until Host.Reset clears it.
    /// </summary>
    public class Object
    {
        public string name;

        // The object leaves the scene t scaled seconds later, at the end of that frame.
        public static void Destroy(Object obj, float t)
        {
            Host.destroys.Add((obj, Host.time + t));
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool alive = true;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// This only flips the flag, while Unity also calls OnEnable or OnDisable.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        // Calls the method, private ones too, on each MonoBehaviour of an active object: the host
        // delivers OnTriggerEnter this way, in place of physics.
        public void SendMessage(string methodName, object value)
        {
            if (!activeSelf) return;
            // A behaviour without the method is skipped silently here, while Unity by default logs
            // an error when nothing receives the message.
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
                Host.Call(behaviour, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Host.time + time));

        public void StartCoroutine(IEnumerator routine) => Host.StartRoutine(this, routine);

        public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Host.Call(this, methodName));

        public static void print(object message) => Console.WriteLine(message);
    }

    public class Collider : Component { }

    // Euler angles in degrees, added as they come.
    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;

        public void Rotate(float xAngle, float yAngle, float zAngle) =>
            eulerAngles = new Vector3(eulerAngles.x + xAngle, eulerAngles.y + yAngle, eulerAngles.z + zAngle);

        // Faces the target: yaw about y, pitch about x (negative looks up), no roll.
        public void LookAt(Transform target)
        {
            double dx = target.position.x - position.x, dy = target.position.y - position.y, dz = target.position.z - position.z;
            double degrees = 180 / Math.PI;
            eulerAngles = new Vector3((float)(-Math.Atan2(dy, Math.Sqrt(dx * dx + dz * dz)) * degrees), (float)(Math.Atan2(dx, dz) * degrees), 0);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        /// <summary>
        /// Nothing plays, so isPlaying stays true from then on, while in Unity it turns false when
        /// the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Animator : Behaviour
    {
        // The state played last.
        public string state { get; private set; }

        public void Play(string stateName) => state = stateName;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Mathf
    {
        public static float Round(float f) => (float)Math.Round(f);
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        /// <summary>
        /// Values live only in memory and are lost with the process, while Unity keeps PlayerPrefs
        /// between sessions.
        /// </summary>
        public static int GetInt(string key) => values.TryGetValue(key, out var value) ? value : 0;

        public static void SetInt(string key, int value) => values[key] = value;

        public static void DeleteAll() => values.Clear();
    }

    public static class Application
    {
        // What the scripts asked for, for the host to read: the last address opened, and a quit.
        public static string openedURL;
        public static bool quitAsked;

        /// <summary>
        /// This is the order in which scene names were first loaded in this run, not a build index
        /// as in Unity, so LoadLevel(int) with an index not loaded yet throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static int loadedLevel => Host.scenes.IndexOf(Host.scene);
        public static string loadedLevelName => Host.scene;

        public static void LoadLevel(string name) => Host.Load(name);

        public static void LoadLevel(int index) => Host.Load(Host.scenes[index]);

        public static void OpenURL(string url) => openedURL = url;

        public static void Quit() => quitAsked = true;
    }

    public enum KeyCode { UpArrow, DownArrow, RightArrow, LeftArrow }

    // Values that the host sets.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        /// <summary>
        /// An axis the host never set reads 0 here, while Unity throws an ArgumentException for an
        /// axis that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0;

        public static bool GetKey(KeyCode key) => keys.Contains(key);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }

    // The player's part: the current scene's objects, and frames run as Unity runs them.
    public static class Host
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public long frame;
            public double until;
        }

        const double Step = 0.02, Margin = 1e-6;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<string> scenes = new List<string>();
        internal static string scene = "";
        internal static double time;
        static double fixedTime;
        static long frame;
        internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
        internal static (string name, AsyncOperation operation)? pendingLoad;

        // A fresh engine: no scene, no objects, time 0 at timeScale 1, no prefs, input or ads.
        public static void Reset()
        {
            Load("");
            scenes.Clear();
            pendingLoad = null;
            time = fixedTime = frame = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1;
            AudioListener.volume = 1;
            PlayerPrefs.DeleteAll();
            Application.openedURL = null;
            Application.quitAsked = false;
            Input.mousePosition = default;
            Input.axes.Clear();
            Input.keys.Clear();
            Advertisements.Advertisement.Reset();
            AdsManager.asked = null;
        }

        // Runs frames of frameLength unscaled seconds for the given time.
        public static void Run(float seconds, float frameLength = 0.02f)
        {
            for (var n = (int)Math.Round(seconds / frameLength); n > 0; n--)
                Frame(frameLength);
        }

        static void Frame(double length)
        {
            if (pendingLoad is { } load)
            {
                pendingLoad = null;
                Load(load.name);
                load.operation.isDone = true;
            }
            frame++;
            Time.deltaTime = (float)(length * Time.timeScale);
            time += length * Time.timeScale;
            var behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(Runs).ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started && Runs(b)))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            for (; fixedTime + Step <= time + Margin; fixedTime += Step)
                foreach (var behaviour in behaviours.Where(Runs))
                    Call(behaviour, "FixedUpdate");
            foreach (var behaviour in behaviours.Where(Runs))
                Call(behaviour, "Update");
            foreach (var due in invokes.Where(i => i.due <= time + Margin).OrderBy(i => i.due).ToList())
            {
                invokes.Remove(due);
                if (due.owner.gameObject.alive) Call(due.owner, due.method);
            }
            foreach (var routine in routines.ToList())
            {
                var ready = routine.body.Current is AsyncOperation operation ? operation.isDone : routine.until <= time + Margin;
                if (routine.owner.gameObject.alive && frame > routine.frame && ready) Resume(routine);
            }
            foreach (var due in destroys.Where(d => d.due <= time + Margin).ToList())
            {
                destroys.Remove(due);
                if (due.obj is Component component) component.gameObject.components.Remove(component);
                else if (due.obj is GameObject gameObject && objects.Remove(gameObject)) gameObject.alive = false;
            }
        }

        static bool Runs(MonoBehaviour behaviour) => behaviour.gameObject.alive && behaviour.gameObject.activeSelf && behaviour.enabled;

        // Ends the scene: nothing of its objects runs after this. The host then creates the new one.
        internal static void Load(string name)
        {
            objects.ForEach(o => o.alive = false);
            objects.Clear();
            invokes.Clear();
            routines.Clear();
            destroys.Clear();
            if (!scenes.Contains(name)) scenes.Add(name);
            scene = name;
        }

        internal static object Call(MonoBehaviour behaviour, string methodName, params object[] args)
        {
            var method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Resume(routine);
        }

        // Runs the coroutine to its next yield: null waits a frame, WaitForSeconds that many scaled
        // seconds, an AsyncOperation until it is done.
        static void Resume(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            routine.frame = frame;
            routine.until = time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The old scene ends at once, mid-frame, and any name is accepted, while Unity loads in
        /// the next frame and rejects a scene missing from the build.
        /// </summary>
        public static void LoadScene(string sceneName) => Host.Load(sceneName);

        // The scene loads at the start of the next frame, and the operation is done then.
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var operation = new AsyncOperation();
            Host.pendingLoad = (sceneName, operation);
            return operation;
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}
