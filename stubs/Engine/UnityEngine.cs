// Stand-in for the Unity engine's object model (UnityEngine): objects, game objects, components,
// transforms and the few built-in components the game's scripts use. It is not the engine: it
// keeps just enough state for the scripts to run on a host that plays the engine's part (EngineHost).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Keeps the object tree and the engine's null rules just far enough for the scripts: game
    /// objects hold a component list whose first entry is the Transform, copies and destruction
    /// walk that tree through Transform.children, and new scene objects and destroyed ones are
    /// reported to the host.
    /// </summary>
    public class Object
    {
        internal bool destroyed;
        string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a), bNull = IsNull(b);
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }

        public override int GetHashCode() { return base.GetHashCode(); }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        /// <summary>
        /// The rotation argument is ignored, unlike Unity, which gives the copy that rotation.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            if (original is GameObject go)
            {
                GameObject copy = go.Copy(null);
                copy.transform.position = position;
                return copy;
            }
            Object clone = original.Clone();
            clone.destroyed = false;
            return clone;
        }

        internal Object Clone() { return (Object)MemberwiseClone(); }

        /// <summary>
        /// Destruction takes effect at once, unlike Unity, where the object lives until the end of
        /// the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (ReferenceEquals(obj, null)) return;
            if (obj is GameObject go) go.DestroyAll();
            else if (obj is Component c) { c.destroyed = true; if (c.gameObject != null) c.gameObject.components.Remove(c); }
            else obj.destroyed = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool activeSelf = true;

        public GameObject(string name) : this(name, true) { }

        // A prefab (inScene false) lives outside the scene and never runs; Instantiate copies it in.
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            if (inScene) EngineHost.Host.Adopt(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public bool active { get { return activeSelf; } set { activeSelf = value; } }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public Component[] GetComponentsInChildren(Type type)
        {
            var found = new List<Component>();
            Collect(type, found);
            return found.ToArray();
        }

        internal void Collect(Type type, List<Component> found)
        {
            // Inactive objects are searched too, unlike Unity, whose GetComponentsInChildren(type)
            // skips inactive children unless asked to include them.
            found.AddRange(components.Where(type.IsInstanceOfType));
            foreach (Transform child in transform.children) child.gameObject.Collect(type, found);
        }

        public void SendMessage(string methodName) { Send(methodName, new object[0]); }

        public void SendMessage(string methodName, object value) { Send(methodName, new[] { value }); }

        void Send(string methodName, object[] args)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                var method = c.GetType().GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
                if (method == null) continue;
                received = true;
                EngineHost.Host.Invoke(c, method, args);
            }
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        internal GameObject Copy(Transform parent)
        {
            var copy = new GameObject(name + (parent == null ? "(Clone)" : ""), true) { activeSelf = activeSelf };
            copy.transform.position = transform.position;
            copy.transform.localScale = transform.localScale;
            foreach (Component c in components.Skip(1))
            {
                Component clone = (Component)c.Clone();
                clone.gameObject = copy;
                clone.started = false;
                copy.components.Add(clone);
            }
            foreach (Transform child in transform.children.ToArray()) child.gameObject.Copy(copy.transform);
            copy.transform.parent = parent;
            return copy;
        }

        internal void DestroyAll()
        {
            destroyed = true;
            foreach (Component c in components) c.destroyed = true;
            foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyAll();
            EngineHost.Host.Forget(this);
        }
    }

    public class Component : Object
    {
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        // The old shortcut for gameObject.active: it turns the whole object on and off.
        public bool active { get { return gameObject.active; } set { gameObject.active = value; } }

        public Animation animation { get { return (Animation)gameObject.components.FirstOrDefault(c => c is Animation); } }

        public Component GetComponent(string type)
        {
            return gameObject.components.FirstOrDefault(c => c.GetType().Name == type);
        }

        public Component GetComponentInChildren(Type type)
        {
            return GetComponentsInChildren(type).FirstOrDefault();
        }

        public Component[] GetComponentsInChildren(Type type)
        {
            return gameObject.GetComponentsInChildren(type);
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        /// <summary>
        /// Each transform keeps its own position, which does not follow its parent, unlike Unity,
        /// where moving a parent moves its children.
        /// </summary>
        public Vector3 position { get; set; }

        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) { Debug.Log(message); }
    }

    public class SkinnedMeshRenderer : Component { }

    public class ParticleEmitter : Component
    {
        public bool emit;
        public float minSize;
        public float maxSize;
        public float minEmission;
        public float maxEmission;
    }

    public enum WrapMode { Default, Loop }

    public class Animation : Behaviour
    {
        public WrapMode wrapMode;
        public bool isPlaying;
        internal float time;

        public void Play() { isPlaying = true; }

        public void Stop() { isPlaying = false; }

        public void Rewind() { time = 0; }
    }

    public class AudioSource : Behaviour
    {
        public bool playOnAwake;
        public bool isPlaying;

        public void Play() { isPlaying = true; }

        public void Stop() { isPlaying = false; }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
    }

    public class Material : Object
    {
        public Texture mainTexture { get; set; }
    }

    public class Font : Object { }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }

        public string text { get; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Quaternion
    {
        /// <summary>
        /// All four components are zero here, unlike Unity, whose identity is (0, 0, 0, 1).
        /// </summary>
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

        internal bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
}
