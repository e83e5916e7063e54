// Stand-in for the engine's services (UnityEngine): input, time, saved preferences, resources,
// application control, device information, logging and random numbers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Touch, key, clock, preference, resource and random-number services, driven by the host a
    /// frame at a time, for the game scripts and the tests to read back.
    /// </summary>
    public enum TouchPhase { Began, Moved, Ended }

    public enum KeyCode { Escape, Space, Delete, UpArrow, DownArrow }

    public struct Touch
    {
        public TouchPhase phase { get; internal set; }
        public Vector2 position { get; internal set; }
    }

    // Touch and key input injected by the host for the current frame. The device has no mouse, so
    // the mouse buttons never go down.
    public class Input
    {
        internal static readonly List<Touch> touches = new List<Touch>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get { return new Vector3(); } }

        public static int touchCount { get { return touches.Count; } }

        public static Touch GetTouch(int index) { return touches[index]; }

        public static bool GetMouseButtonDown(int button) { return false; }

        public static bool GetMouseButtonUp(int button) { return false; }

        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

        public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
    }

    public class Time
    {
        public static float time { get; internal set; }

        /// <summary>
        /// Fixed at one sixtieth of a second, unlike Unity, where it is the measured length of the
        /// last frame, so sixty frames here always make one second.
        /// </summary>
        public static float deltaTime { get { return 1f / 60; } }
    }

    // Saved values, kept in a file whose path the host sets; every change is written at once.
    public class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string path;

        internal static void Open(string file)
        {
            path = file;
            values.Clear();
            if (!File.Exists(file)) return;
            foreach (string line in File.ReadAllLines(file))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3) continue;
                values[parts[1]] = parts[0] == "i" ? int.Parse(parts[2], CultureInfo.InvariantCulture)
                    : parts[0] == "f" ? float.Parse(parts[2], CultureInfo.InvariantCulture)
                    : (object)parts[2];
            }
        }

        static void Save()
        {
            if (path == null) return;
            File.WriteAllLines(path, values.Select(kv =>
                (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + kv.Key + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
        }

        static void Set(string key, object value) { values[key] = value; Save(); }

        static T Get<T>(string key, T defaultValue) { return values.TryGetValue(key, out object v) && v is T t ? t : defaultValue; }

        public static void SetInt(string key, int value) { Set(key, value); }

        public static int GetInt(string key) { return Get(key, 0); }

        public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }

        public static void SetFloat(string key, float value) { Set(key, value); }

        public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }

        public static void SetString(string key, string value) { Set(key, value); }

        public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }

        public static void DeleteAll() { values.Clear(); Save(); }
    }

    public class AsyncOperation { }

    // No asset files ship with the game: every load gives a blank placeholder named after its path.
    public class Resources
    {
        public static Object Load(string path) { return Load(path, typeof(GameObject)); }

        /// <summary>
        /// Unlike Unity, which gives null for a path with no asset, this never gives null.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance) { return EngineHost.Host.Placeholder(systemTypeInstance, path); }

        public static Object LoadAssetAtPath(string assetPath, Type type) { return Load(assetPath, type); }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
    }

    public class Application
    {
        public static int targetFrameRate { get; set; }

        public static void LoadLevel(int index) { EngineHost.Host.pendingLevel = index; }

        public static void Quit() { EngineHost.Host.QuitRequested = true; }
    }

    // The game's own platform is Android.
    public class SystemInfo
    {
        public static string operatingSystem { get { return "Android OS 10 / API-29"; } }
    }

    public class Debug
    {
        public static void Log(object message) { EngineHost.Host.Log?.WriteLine(message); }

        public static void LogWarning(object message) { EngineHost.Host.Log?.WriteLine("warning: " + message); }

        internal static void LogError(object message) { EngineHost.Host.Log?.WriteLine("error: " + message); }
    }

    public struct Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }
    }

    public class Random
    {
        internal static System.Random generator = new System.Random();

        public static int Range(int min, int max) { return min < max ? generator.Next(min, max) : min; }

        /// <summary>
        /// NextDouble never reaches 1, so max is never returned, unlike Unity, whose float Range
        /// and value can return their upper bound.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }

        public static float value { get { return (float)generator.NextDouble(); } }
    }

    // No Java runtime here: the class is only named.
    public class AndroidJavaClass
    {
        readonly string className;

        public AndroidJavaClass(string className) { this.className = className; }
    }
}
