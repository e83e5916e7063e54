// The host's side of the engine stand-in: what a start program or a test uses to play the engine's
// part. It registers and loads scenes, injects touches and keys, runs frames in the engine's order
// (Start once, then Update, FixedUpdate and OnGUI for the components of active objects) and keeps
// what the last frame drew.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;

namespace EngineHost
{
    public sealed class Drawn
    {
        public string Kind;
        public Rect Rect;
        public string Text;
        public float Angle;

        public override string ToString()
        {
            return Kind + " " + (int)Rect.x + "," + (int)Rect.y + " " + (int)Rect.width + "x" + (int)Rect.height
                + (Angle != 0 ? " turned " + Angle : "") + " " + (Text ?? "").Replace("\n", " | ");
        }
    }

    public static class Host
    {
        public const int PlaceholderSize = 64;

        // The sizes a start program gives to placeholders, by path or field name; all others are
        // PlaceholderSize square.
        public static readonly Dictionary<string, (int width, int height)> PlaceholderSizes = new Dictionary<string, (int, int)>();

        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static List<Drawn> drawing = new List<Drawn>();
        static readonly List<Vector2> taps = new List<Vector2>();
        static readonly List<(Rect rect, Action contents)> windows = new List<(Rect, Action)>();
        static readonly Dictionary<MonoBehaviour, List<(Rect rect, Action contents)>> shownWindows = new Dictionary<MonoBehaviour, List<(Rect, Action)>>();
        static bool recording = true, clicking;
        static Vector2 windowOffset;
        internal static int? pendingLevel;
        internal static float Rotation;

        // When set, frames keep the engine's pace, one every Time.deltaTime of real time, so the
        // wall clock the scripts read moves with them; left off, they run as fast as they can.
        public static bool RealTime;
        static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        static double due;

        // Where Debug output goes; none unless the host asks.
        public static TextWriter Log;

        public static bool QuitRequested { get; internal set; }

        // The exceptions the scripts threw, oldest first.
        public static readonly List<Exception> Errors = new List<Exception>();

        public static int Level { get; private set; } = -1;

        public static IReadOnlyList<Drawn> Screen { get; private set; } = new List<Drawn>();

        public static void SetScreen(int width, int height) { UnityEngine.Screen.width = width; UnityEngine.Screen.height = height; }

        public static void SetPrefsFile(string path) { PlayerPrefs.Open(path); }

        public static void Seed(int seed) { UnityEngine.Random.generator = new System.Random(seed); }

        public static void RegisterScene(int index, Action build) { scenes[index] = build; }

        // Opens a scene at once, as the editor does; the scripts' LoadLevel waits for the frame's end.
        public static void LoadLevel(int index)
        {
            if (!scenes.TryGetValue(index, out Action build)) throw new ArgumentException("No scene registered as " + index);
            foreach (GameObject go in objects.ToArray()) go.DestroyAll();
            objects.Clear();
            shownWindows.Clear();
            Level = index;
            build();
        }

        public static GameObject Find(string name) { return objects.FirstOrDefault(o => o.name == name); }

        public static T FindComponent<T>() where T : Component
        {
            return objects.SelectMany(o => o.components).OfType<T>().FirstOrDefault();
        }

        // A finger that goes down in one frame and up at the same point in the next; x and y count
        // in screen pixels from the top left.
        public static void Tap(int x, int y)
        {
            Frame(new Touch { phase = TouchPhase.Began, position = new Vector2(x, UnityEngine.Screen.height - y) });
            Frame(new Touch { phase = TouchPhase.Ended, position = new Vector2(x, UnityEngine.Screen.height - y) });
        }

        // A finger moving at x, y for one frame.
        public static void Drag(int x, int y)
        {
            Frame(new Touch { phase = TouchPhase.Moved, position = new Vector2(x, UnityEngine.Screen.height - y) });
        }

        public static void KeyDown(KeyCode key) { Input.keysDown.Add(key); Frame(); }

        public static void KeyUp(KeyCode key) { Input.keysUp.Add(key); Frame(); }

        public static void Frames(int count) { for (int i = 0; i < count && !QuitRequested; i++) Frame(); }

        public static void Frame(params Touch[] touches)
        {
            if (RealTime) Pace();
            Input.touches.AddRange(touches);
            foreach (Touch t in touches)
                if (t.phase == TouchPhase.Ended) taps.Add(new Vector2(t.position.x, UnityEngine.Screen.height - t.position.y));
            Time.time += Time.deltaTime;
            List<MonoBehaviour> unstarted;
            while ((unstarted = Running().Where(b => !b.started).ToList()).Count > 0)
                foreach (MonoBehaviour b in unstarted)
                    if (!b.started) { b.started = true; Call(b, "Start"); }
            foreach (MonoBehaviour b in Running()) if (IsRunning(b)) Call(b, "Update");
            foreach (MonoBehaviour b in Running()) if (IsRunning(b)) Call(b, "FixedUpdate");
            drawing = new List<Drawn>();
            foreach (MonoBehaviour b in Running())
            {
                if (IsRunning(b) && taps.Count > 0) Gui(b, true);
                if (IsRunning(b)) Gui(b, false);
            }
            Screen = drawing;
            Input.touches.Clear();
            Input.keysDown.Clear();
            Input.keysUp.Clear();
            taps.Clear();
            if (pendingLevel is int level)
            {
                pendingLevel = null;
                LoadLevel(level);
            }
        }

        static void Pace()
        {
            double now = clock.Elapsed.TotalSeconds;
            if (due > now) Thread.Sleep(TimeSpan.FromSeconds(due - now));
            else due = now;
            due += Time.deltaTime;
        }

        // As in the engine, OnGUI runs once for a tap's own event, where the windows shown last get
        // it first, then once to draw, where a script's windows come after it, on top.
        static void Gui(MonoBehaviour b, bool tap)
        {
            recording = !tap;
            clicking = tap;
            Rotation = 0;
            if (tap && shownWindows.TryGetValue(b, out var shown))
                foreach (var window in shown) InWindow(window.rect, window.contents);
            Call(b, "OnGUI");
            clicking = false;
            if (!tap)
            {
                foreach (var window in windows) InWindow(window.rect, window.contents);
                shownWindows[b] = windows.ToList();
            }
            windows.Clear();
            recording = true;
        }

        static List<MonoBehaviour> Running()
        {
            return objects.Where(o => o.active).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        }

        static bool IsRunning(MonoBehaviour b) { return b.started && b && b.gameObject.active; }

        static void Call(MonoBehaviour b, string name)
        {
            Type type = b.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method))
                methods[(type, name)] = method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method != null) Invoke(b, method, new object[0]);
        }

        // As in the engine, a script's exception is logged and the frame goes on without the rest of
        // that call.
        internal static void Invoke(object target, MethodInfo method, object[] args)
        {
            try { method.Invoke(target, args); }
            catch (TargetInvocationException e) { Fail(e.InnerException); }
        }

        static void Fail(Exception e)
        {
            Errors.Add(e);
            Debug.LogError(e);
        }

        internal static void Adopt(GameObject go) { objects.Add(go); }

        internal static void Forget(GameObject go) { objects.Remove(go); }

        internal static void Draw(string kind, Rect rect, string text)
        {
            if (recording) drawing.Add(new Drawn { Kind = kind, Rect = new Rect(rect.x + windowOffset.x, rect.y + windowOffset.y, rect.width, rect.height), Text = text, Angle = Rotation });
        }

        // True for the first button of a tap's event that holds the tap's end; the tap is used up.
        internal static bool Click(Rect rect)
        {
            if (!clicking) return false;
            var absolute = new Rect(rect.x + windowOffset.x, rect.y + windowOffset.y, rect.width, rect.height);
            int i = taps.FindIndex(absolute.Contains);
            if (i < 0) return false;
            taps.RemoveAt(i);
            return true;
        }

        internal static void Window(Rect rect, Action contents) { windows.Add((rect, contents)); }

        // A window's contents use coordinates relative to its rect.
        static void InWindow(Rect rect, Action contents)
        {
            Vector2 outer = windowOffset;
            windowOffset = new Vector2(outer.x + rect.x, outer.y + rect.y);
            try { contents(); }
            catch (Exception e) { Fail(e); }
            finally { windowOffset = outer; }
        }

        internal static string NameOf(Texture image) { return image == null ? "" : image.name; }

        // Blank stand-ins for the game's art and prefabs.
        public static UnityEngine.Object Placeholder(Type type, string name)
        {
            UnityEngine.Object made;
            if (type == typeof(RenderTexture)) made = new RenderTexture(PlaceholderSize, PlaceholderSize, 0);
            else if (typeof(Texture).IsAssignableFrom(type))
            {
                var size = PlaceholderSizes.TryGetValue(name, out var given) ? given : (PlaceholderSize, PlaceholderSize);
                made = new Texture2D(size.Item1, size.Item2);
            }
            else if (type == typeof(GameObject)) made = new GameObject(name, false);
            else if (type == typeof(GUISkin)) made = new GUISkin();
            else if (type == typeof(Font)) made = new Font();
            else if (type == typeof(Material)) made = new Material();
            else return null;
            made.name = name;
            return made;
        }
    }
}
