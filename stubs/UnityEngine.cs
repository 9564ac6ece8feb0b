// Stand-in for Unity's engine, written for this project: Unity can't run here. It holds the members
// the game's scripts call, run as Unity runs them (objects, components, frames, coroutines), and
// the hooks the host program (example/) and the tests drive it with.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        public virtual string name { get { return objectName; } set { objectName = value; } }

        public override string ToString() { return name; }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in EngineHost.objects)
                if (go.activeSelf)
                    foreach (Component c in go.components)
                        if (c is T found) return found;
            return null;
        }

        public static void Destroy(Object obj)
        {
            GameObject go = (GameObject)obj;
            go.destroyed = true;
            EngineHost.objects.Remove(go);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).keptOnLoad = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new List<Component>();
        internal bool keptOnLoad, destroyed;

        public override string ToString() { return name + (activeSelf ? "" : " (inactive)"); }

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
            EngineHost.objects.Add(this);
        }

        /// <summary>Activating an object for the first time wakes its scripts, as Unity does.</summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value)
                foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) b.Wake();
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (activeSelf && c is MonoBehaviour b) b.Wake();
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion localRotation;

        /// <summary>Forward and right follow the rotation: yaw turns them, pitch tilts forward.</summary>
        public Vector3 forward
        {
            get
            {
                float pitch = localRotation.eulerAngles.x * Mathf.Deg2Rad, yaw = localRotation.eulerAngles.y * Mathf.Deg2Rad;
                return new Vector3(MathF.Cos(pitch) * MathF.Sin(yaw), -MathF.Sin(pitch), MathF.Cos(pitch) * MathF.Cos(yaw));
            }
        }

        public Vector3 right
        {
            get
            {
                float yaw = localRotation.eulerAngles.y * Mathf.Deg2Rad;
                return new Vector3(MathF.Cos(yaw), 0, -MathF.Sin(yaw));
            }
        }

        public void Rotate(Vector3 eulers)
        {
            localRotation.eulerAngles = localRotation.eulerAngles + eulers;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;

        public override string ToString() { return name + (enabled ? " (enabled)" : " (disabled)"); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        public override string ToString() { return GetType().Name; }

        internal void Wake()
        {
            if (awake) return;
            awake = true;
            Send("Awake");
        }

        /// <summary>Calls one of Unity's messages (Awake, Start, Update) when the script has it.</summary>
        internal void Send(string message)
        {
            Method(message)?.Invoke(this, null);
        }

        /// <summary>The script's own method of that name with no parameters, public or not.</summary>
        MethodInfo Method(string name)
        {
            if (!methods.TryGetValue((GetType(), name), out MethodInfo method))
                methods[(GetType(), name)] = method = GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            return method;
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public void StartCoroutine(IEnumerator routine)
        {
            EngineHost.Run(new EngineHost.Routine { owner = this, body = routine });
        }

        public void StartCoroutine(string methodName)
        {
            EngineHost.Run(new EngineHost.Routine { owner = this, body = (IEnumerator)Method(methodName).Invoke(this, null), methodName = methodName });
        }

        public void StopCoroutine(string methodName)
        {
            EngineHost.routines.RemoveAll(r => r.owner == this && r.methodName == methodName);
        }
    }

    /// <summary>
    /// The host's side of the engine: it runs the frames, keeps the live objects and coroutines,
    /// and is where sounds and log lines are written.
    /// </summary>
    public static class EngineHost
    {
        public const double frameStep = 0.02;
        public static TextWriter output = Console.Out;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static double now;
        static int frame;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public string methodName;
            public int resumeFrame;
            public double resumeTime;
        }

        /// <summary>Everything back to a fresh start of the program, with no objects and prefs from the file at prefsPath.</summary>
        public static void Reset(string prefsPath)
        {
            objects.Clear();
            routines.Clear();
            now = 0;
            Time.timeScale = 1f;
            Input.Clear();
            Physics.target = null;
            AudioListener.pause = false;
            Cursor.lockState = CursorLockMode.None;
            Application.quitRequested = false;
            SceneManagement.SceneManager.pending = null;
            PlayerPrefs.Open(prefsPath);
        }

        /// <summary>Runs a coroutine up to its next yield; it waits in the list until it may go on.</summary>
        internal static void Run(Routine routine)
        {
            routines.Remove(routine);
            if (!routine.body.MoveNext()) return;
            routine.resumeFrame = frame + 1;
            routine.resumeTime = routine.body.Current is WaitForSeconds wait ? now + wait.seconds - 1e-6 : 0;
            routines.Add(routine);
        }

        static bool Live(Component c)
        {
            return !c.gameObject.destroyed && c.gameObject.activeSelf && c.gameObject.components.Contains(c);
        }

        /// <summary>One frame: time moves on, new scripts Start, every script Updates, due coroutines go on, a scene load takes effect.</summary>
        public static void RunFrame()
        {
            frame++;
            Time.deltaTime = (float)(frameStep * Time.timeScale);
            now += frameStep * Time.timeScale;
            List<MonoBehaviour> behaviours = objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
            foreach (MonoBehaviour b in behaviours)
                if (!b.started && Live(b)) { b.started = true; b.Send("Start"); }
            foreach (MonoBehaviour b in behaviours)
                if (Live(b) && b.enabled) b.Send("Update");
            foreach (Routine r in routines.ToList())
            {
                if (!Live(r.owner)) routines.Remove(r);
                else if (routines.Contains(r) && frame >= r.resumeFrame && now >= r.resumeTime) Run(r);
            }
            Input.Clear();
            SceneManagement.SceneManager.FinishLoad();
        }

        /// <summary>Runs the number of frames nearest to that much time; beforeEachFrame can hold input down for each of them.</summary>
        public static void RunSeconds(double seconds, Action beforeEachFrame = null)
        {
            for (long frames = (long)Math.Round(seconds / frameStep); frames > 0; frames--)
            {
                beforeEachFrame?.Invoke();
                RunFrame();
            }
        }

        /// <summary>Ends a scene: every object not kept by DontDestroyOnLoad goes, with its coroutines.</summary>
        internal static void ClearScene()
        {
            foreach (GameObject o in objects) o.destroyed = !o.keptOnLoad;
            objects.RemoveAll(o => o.destroyed);
            routines.RemoveAll(r => r.owner.gameObject.destroyed);
            Physics.target = null;
        }
    }
}
