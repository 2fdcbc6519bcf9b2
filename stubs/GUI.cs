// Stand-in for the Unity engine's immediate-mode GUI, screen, textures and gizmos: what a frame
// draws is kept as text lines in Engine.Drawn.
using System.Globalization;

namespace UnityEngine
{
    public static class GUI
    {
        public static Color color { get; set; }
        public static bool enabled { get; set; }

        /// <summary>True, while enabled, only in the event pass of the frame in which it was clicked.</summary>
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Draw("Button", position, text);
            Event e = Event.current;
            // A click is matched here by its label text, while Unity hit-tests the mouse position
            // against the button's rect.
            if (e.type != EventType.MouseDown || !enabled || e.clicked != text) return false;
            e.type = EventType.Used;
            return true;
        }

        public static void Box(Rect position, string text, GUIStyle style) { Draw("Box", position, text); }
        public static void Label(Rect position, string text, GUIStyle style) { Draw("Label", position, text); }
        public static void DrawTexture(Rect position, Texture image) { Draw("Texture", position, image.name); }

        static void Draw(string kind, Rect position, string text)
        {
            if (Event.current.type == EventType.Repaint)
                Engine.Drawn.Add(kind + " " + position + " " + text.Replace("\n", "\\n") + (enabled ? string.Empty : " (disabled)"));
        }
    }

    public class GUISkin : Object
    {
        public GUIStyle label = new GUIStyle(), box = new GUIStyle(), button = new GUIStyle();
    }

    public class GUIStyle
    {
        public int fontSize;
        public TextAnchor alignment;
    }

    public enum TextAnchor { UpperLeft, MiddleCenter }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public override string ToString()
        {
            // The rect prints as [x,y,width,height] rounded to whole numbers, unlike Unity's Rect,
            // which prints labelled fields.
            return string.Format(CultureInfo.InvariantCulture, "[{0:0},{1:0},{2:0},{3:0}]", x, y, width, height);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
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

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Rect pixelInset;
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public static class Gizmos
    {
        public static void DrawIcon(Vector3 center, string name) { Engine.Drawn.Add("Icon " + name + " " + center); }
    }
}
