// Stand-in for the engine's immediate-mode GUI (UnityEngine.GUI and friends). Nothing is rendered:
// every label, box, button, window and texture is recorded with its rect for the host to read, and
// a button reports a tap that ended inside it in this frame.
using System;

namespace UnityEngine
{
    public enum ScaleMode { ScaleToFit }

    public enum EventType { Repaint }

    public class Event
    {
        public static Event current { get; } = new Event();

        public EventType type { get { return EventType.Repaint; } }
    }

    public class GUIStyle
    {
        public int fontSize { get; set; }
        public Vector2 contentOffset { get; set; }
    }

    public class GUISkin : Object
    {
        public Font font { get; set; }
        public GUIStyle label { get; set; } = new GUIStyle();
        public GUIStyle button { get; set; } = new GUIStyle();
        public GUIStyle window { get; set; } = new GUIStyle();
    }

    public class GUI
    {
        public delegate void WindowFunction(int id);

        public static GUISkin skin { get; set; } = new GUISkin { name = "default" };

        public static void Label(Rect position, string text) { EngineHost.Host.Draw("label", position, text); }

        public static void Box(Rect position, string text) { EngineHost.Host.Draw("box", position, text); }

        public static bool Button(Rect position, string text)
        {
            EngineHost.Host.Draw("button", position, text);
            return EngineHost.Host.Click(position);
        }

        public static bool Button(Rect position, Texture image)
        {
            EngineHost.Host.Draw("button", position, EngineHost.Host.NameOf(image));
            return EngineHost.Host.Click(position);
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            if (image == null) { Debug.LogWarning("null texture passed to GUI.DrawTexture"); return; }
            EngineHost.Host.Draw("texture", position, image.name);
        }

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
        {
            DrawTexture(position, image);
        }

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            EngineHost.Host.Draw("window", clientRect, text);
            EngineHost.Host.Window(clientRect, () => func(id));
            return clientRect;
        }

        public static Rect Window(int id, Rect clientRect, WindowFunction func, Texture image)
        {
            return Window(id, clientRect, func, EngineHost.Host.NameOf(image));
        }
    }

    public class GUIUtility
    {
        // Later drawing is turned by the sum of the angles; the host prints it beside each item.
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { EngineHost.Host.Rotation += angle; }
    }

    public class Graphics
    {
        // A source rect narrower than the texture draws one cell of a strip (a digit, a frame);
        // the host records the cell's index after the texture's name.
        public static void DrawTexture(Rect screenRect, Texture texture, Rect sourceRect, int leftBorder, int rightBorder, int topBorder, int bottomBorder)
        {
            if (texture == null) throw new ArgumentNullException(nameof(texture));
            string text = texture.name;
            if (sourceRect.width < 1) text += "#" + (int)Math.Round(sourceRect.x / sourceRect.width);
            EngineHost.Host.Draw("texture", screenRect, text);
        }
    }

    public class Screen
    {
        public static int width { get; internal set; } = 960;
        public static int height { get; internal set; } = 640;
    }
}
