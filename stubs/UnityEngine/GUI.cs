// Stand-in for UnityEngine's immediate-mode GUI and GL: nothing is drawn; GUILayout.Window calls its
// draw function, a button reports a click in the OnGUI after the host names its text (Host.Click),
// scroll views keep their position; styles hold their settings.
using System;

namespace UnityEngine
{
    public enum TextAnchor { MiddleLeft, MiddleCenter }

    public class Event
    {
    }

    public class GUIContent
    {
        public string text = "";
        public GUIContent(string text) { this.text = text; }
        /// <summary>
        /// The tooltip is dropped, unlike Unity, which keeps it in GUIContent.tooltip.
        /// </summary>
        public GUIContent(string text, string tooltip) { this.text = text; }
    }

    public class GUIStyleState
    {
        public Color textColor = Color.black;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public float fixedWidth, fixedHeight;
        public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState();
        public GUIStyle() { }
        /// <summary>
        /// hover is not copied: the copy keeps the fresh GUIStyleState from its field initializer,
        /// unlike Unity, which copies every setting.
        /// </summary>
        public GUIStyle(GUIStyle other)
        {
            alignment = other.alignment; fontSize = other.fontSize;
            fixedWidth = other.fixedWidth; fixedHeight = other.fixedHeight;
            normal = new GUIStyleState { textColor = other.normal.textColor };
        }
        /// <summary>
        /// An estimate, not a font measurement as in Unity: "OK" at fontSize 0 gives 2×12×0.6 =
        /// 14.4 wide and 12×1.2 = 14.4 high.
        /// </summary>
        public Vector2 CalcSize(GUIContent content) { return new Vector2((content.text ?? "").Length * Math.Max(fontSize, 12) * 0.6f, Math.Max(fontSize, 12) * 1.2f); }
    }

    public class GUISkin : Object
    {
        public GUIStyle box = new GUIStyle(), button = new GUIStyle(), window = new GUIStyle(),
            verticalScrollbar = new GUIStyle(), verticalScrollbarThumb = new GUIStyle(), verticalScrollbarUpButton = new GUIStyle(),
            verticalScrollbarDownButton = new GUIStyle(), verticalSliderThumb = new GUIStyle(),
            horizontalScrollbar = new GUIStyle(), horizontalScrollbarThumb = new GUIStyle(), horizontalSliderThumb = new GUIStyle();
    }

    public sealed class GUILayoutOption { }

    public static class GUI
    {
        public delegate void WindowFunction(int id);
        public static GUISkin skin { get; set; } = new GUISkin();
        public static void DragWindow() { }
    }

    public static class GUILayout
    {
        internal static string _Clicked;
        public static Rect Window(int id, Rect screenRect, GUI.WindowFunction func, string text, GUIStyle style, params GUILayoutOption[] options) { func(id); return screenRect; }
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, bool alwaysShowHorizontal, bool alwaysShowVertical, params GUILayoutOption[] options) { return scrollPosition; }
        public static void EndScrollView() { }
        public static void Box(string text, GUIStyle style, params GUILayoutOption[] options) { }
        public static bool Button(GUIContent content, GUIStyle style, params GUILayoutOption[] options) { return content.text == _Clicked; }
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { }
        public static void Space(float pixels) { }
    }

    public static class GL
    {
        public const int LINES = 1;
        public static bool wireframe;
        public static void LoadOrtho() { }
        public static void PushMatrix() { }
        public static void PopMatrix() { }
        public static void Begin(int mode) { }
        public static void End() { }
        public static void Color(Color c) { }
        public static void Vertex3(float x, float y, float z) { }
    }
}
