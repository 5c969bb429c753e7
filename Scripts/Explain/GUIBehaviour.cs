/*
 * Base for draggable IMGUI windows: a subclass calls Initialize to get a title and its own window
 * id, then supplies OnWindowGUI for the contents. OnGUI builds the styles on its first call, draws
 * the window, and clamps the returned rect back inside the screen.
 */
using UnityEngine;

namespace Explain
{
    public abstract class GUIBehaviour : MonoBehaviour
    {
        protected GUIContent windowTitle;
        protected int windowId;

        /// <summary>
        /// Shared by every subclass, so each Initialize call takes the next id and no two windows
        /// share one.
        /// </summary>
        static int nextWindowId = 0;
        static readonly Vector2 windowSafetyBorder = new Vector2(10,10);

        [Header("Window")]
        [SerializeField]
        protected Rect windowRect = new Rect(10, 10, 360, 480);

        [SerializeField]
        protected int labelHeight = 20;

        protected bool stylesInitialized;
        protected GUIStyle labelStyle;
        protected GUIStyle boldLabelStyle;
        protected GUIStyle italicLabelStyle;
        protected GUIStyle windowLabelStyle;
        protected GUIStyle buttonStyle;

        protected abstract void OnWindowGUI();
        protected virtual void Initialize(string title)
        {
            windowTitle = new GUIContent(title);
            windowId = nextWindowId++;
        }

        protected virtual void InitializeStyles()
        {
            labelStyle = new GUIStyle("label");
            labelStyle.fixedHeight = labelHeight;
            labelStyle.margin.top = labelStyle.margin.bottom = 1;
            boldLabelStyle = new GUIStyle(labelStyle) { fontStyle = FontStyle.Bold };
            italicLabelStyle = new GUIStyle(labelStyle) { fontStyle = FontStyle.Italic };

            windowLabelStyle = new GUIStyle("window") { fontStyle = FontStyle.Bold };
            buttonStyle = new GUIStyle("Button");
            buttonStyle.alignment = TextAnchor.MiddleLeft;
            buttonStyle.fontSize = 15;
        }

        void OnGUI()
        {
            Rect ClampToScreen(Rect r)
            {
                // Keeps a border on each side; for example, a 360-wide window on a 1920-wide
                // screen keeps x between 10 and 1550.
                r.x = Mathf.Clamp(r.x, windowSafetyBorder.x, Screen.width - r.width - windowSafetyBorder.x);
                r.y = Mathf.Clamp(r.y, windowSafetyBorder.y, Screen.height - r.height - windowSafetyBorder.y);
                return r;
            }

            // Styles are built on the first OnGUI call and reused afterwards; the flag stops them
            // being rebuilt each frame.
            if (!stylesInitialized)
            {
                InitializeStyles();
                stylesInitialized = true;
            }

            windowRect = ClampToScreen(GUI.Window(windowId, windowRect, OnWindowGUI, windowTitle, windowLabelStyle));
        }

        void OnWindowGUI(int id)
        {
            GUILayout.Space(2);
            OnWindowGUI();
            // Only the top 20-pixel strip starts a drag, so controls further down still get their
            // clicks.
            GUI.DragWindow(new Rect(0, 0, windowRect.width, 20));
        }
    }
}
