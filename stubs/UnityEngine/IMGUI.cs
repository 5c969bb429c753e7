// Stand-in for the Unity engine (not Unity itself): immediate-mode GUI. Nothing is drawn: windows call
// their function at once, labels are recorded for the host side, and a GUILayout.Toggle returns the
// flipped value when the host side clicked it (by its order in the frame's OnGUI calls).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class RectOffset
    {
        public int left, right, top, bottom;
    }

    public class GUIContent
    {
        public string text { get; set; } = "";
        public GUIContent() { }
        public GUIContent(string text) { this.text = text; }
        public static GUIContent none => new GUIContent("");
        public override string ToString() => text;
    }

    public class GUIStyle
    {
        public GUIStyle() { }
        public GUIStyle(string styleName) { name = styleName; }
        public GUIStyle(GUIStyle other)
        {
            name = other.name; fixedHeight = other.fixedHeight; fontStyle = other.fontStyle; alignment = other.alignment; fontSize = other.fontSize;
            margin = new RectOffset { left = other.margin.left, right = other.margin.right, top = other.margin.top, bottom = other.margin.bottom };
        }

        public string name { get; set; } = "";
        public float fixedHeight { get; set; }
        public RectOffset margin { get; set; } = new RectOffset();
        public FontStyle fontStyle { get; set; }
        public TextAnchor alignment { get; set; }
        public int fontSize { get; set; }
    }

    public sealed class GUILayoutOption { }

    public class GUI
    {
        public delegate void WindowFunction(int id);

        internal static readonly List<string> labels = new List<string>();
        internal static readonly HashSet<int> clickedToggles = new HashSet<int>();
        internal static int toggleIndex;

        internal static void EndFrame()
        {
            clickedToggles.Clear();
            toggleIndex = 0;
        }

        public static Rect Window(int id, Rect clientRect, WindowFunction func, GUIContent content, GUIStyle style)
        {
            labels.Add(content?.text ?? "");
            func(id);
            return clientRect;
        }

        /// <summary>
        /// Does nothing here; in Unity a drag inside the given rect moves the window.
        /// </summary>
        public static void DragWindow(Rect position) { }
    }

    public class GUILayout
    {
        public static void Space(float pixels) { }

        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) => GUI.labels.Add(text);
        public static void Label(GUIContent content, GUIStyle style, params GUILayoutOption[] options) => GUI.labels.Add(content.text);

        public static bool Toggle(bool value, GUIContent content, params GUILayoutOption[] options) =>
            GUI.clickedToggles.Contains(GUI.toggleIndex++) ? !value : value;

        public static bool Toggle(bool value, string text, params GUILayoutOption[] options) => Toggle(value, new GUIContent(text), options);

        public static GUILayoutOption ExpandWidth(bool expand) => new GUILayoutOption();

        public class ScrollViewScope : IDisposable
        {
            /// <summary>
            /// The position stays as given here; Unity's scroll view updates it as the user
            /// scrolls.
            /// </summary>
            public ScrollViewScope(Vector2 scrollPosition, params GUILayoutOption[] options) { this.scrollPosition = scrollPosition; }
            public Vector2 scrollPosition { get; set; }
            public void Dispose() { }
        }

        public class HorizontalScope : IDisposable
        {
            public HorizontalScope(params GUILayoutOption[] options) { }
            public void Dispose() { }
        }
    }
}
