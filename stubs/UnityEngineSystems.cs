// Stand-in for Unity's engine, written for this project: time, input, physics, saved prefs, the
// cursor and the other engine services the game's scripts call. Input and what lies under the
// crosshair are set by the host; physics knows only a flat floor at y = 0.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { EngineHost.output.WriteLine(message); }
        public static void LogWarning(object message) { EngineHost.output.WriteLine("warning: " + message); }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1f;
    }

    /// <summary>The host sets a button, key or axis for the next frame; after it they are clear again.</summary>
    public static class Input
    {
        static readonly HashSet<string> buttons = new HashSet<string>();
        static readonly HashSet<string> keys = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetButtonDown(string buttonName) { return buttons.Contains(buttonName); }
        public static bool GetKeyDown(string name) { return keys.Contains(name); }
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float value) ? value : 0f; }

        public static void PressButton(string buttonName) { buttons.Add(buttonName); }
        public static void PressKey(string name) { keys.Add(name); }
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

        internal static void Clear()
        {
            buttons.Clear();
            keys.Clear();
            axes.Clear();
        }
    }

    public struct LayerMask
    {
        public int value;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public class Collider : Component { }

    public static class Physics
    {
        /// <summary>Set by the host: the collider under the crosshair and how far away it is.</summary>
        public static Collider target;
        public static float targetDistance;

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            if (target == null || targetDistance > maxDistance) return false;
            hitInfo.collider = target;
            return true;
        }

        public static bool CheckSphere(Vector3 position, float radius, LayerMask layerMask)
        {
            return position.y - radius <= 0f;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
    }

    public class CharacterController : Component
    {
        /// <summary>Moves the object, which can't sink through the floor.</summary>
        public void Move(Vector3 motion)
        {
            Vector3 p = transform.position + motion;
            if (p.y < 0f) p.y = 0f;
            transform.position = p;
        }
    }

    /// <summary>Keys and typed values kept in a plain text file, one "key TAB type TAB value" a line; a key never set reads 0.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string path;

        public static void Open(string prefsPath)
        {
            path = prefsPath;
            values.Clear();
            if (path == null || !File.Exists(path)) return;
            foreach (string[] f in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(f => f.Length == 3))
                values[f[0]] = f[1] == "int" ? int.Parse(f[2], CultureInfo.InvariantCulture) : (object)float.Parse(f[2], CultureInfo.InvariantCulture);
        }

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static float GetFloat(string key) { return values.TryGetValue(key, out object v) && v is float f ? f : 0f; }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }

        static void Set(string key, object value)
        {
            values[key] = value;
            if (path != null)
                File.WriteAllLines(path, values.Select(kv => kv.Key + "\t" + (kv.Value is int ? "int" : "float") + "\t" + ((IFormattable)kv.Value).ToString(null, CultureInfo.InvariantCulture)));
        }
    }

    public enum CursorLockMode { None, Locked, Confined }

    public static class Cursor
    {
        public static CursorLockMode lockState;
    }

    public static class Application
    {
        /// <summary>Read by the host, which ends the run.</summary>
        public static bool quitRequested;

        public static void Quit() { quitRequested = true; }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
}
