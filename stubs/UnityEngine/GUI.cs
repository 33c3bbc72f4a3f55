// Stand-in for the UnityEngine engine (not the real engine): the immediate-mode GUI. Nothing is
// drawn; each frame records what the scripts drew, and a button or toggle reacts when that frame's
// click (mouse released) lands inside its rect.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor = Color.black;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState(), focused = new GUIStyleState();
        public GUIStyleState onNormal = new GUIStyleState(), onHover = new GUIStyleState(), onActive = new GUIStyleState(), onFocused = new GUIStyleState();
        public Font font;
        public TextAnchor alignment;
    }

    public class GUISkin : Object
    {
        public GUIStyle label = new GUIStyle(), button = new GUIStyle(), toggle = new GUIStyle();
        public GUIStyle[] customStyles = new GUIStyle[0];
    }

    /// <summary>One control drawn in a frame, in screen pixels with the origin at the top left.</summary>
    public struct GUIRecord
    {
        public string Kind, Text;
        public Rect Rect;
        public bool On;
    }

    public static class GUI
    {
        static GUISkin currentSkin = new GUISkin();
        static readonly Stack<Vector2> offsets = new Stack<Vector2>();
        static List<GUIRecord> drawing = new List<GUIRecord>();
        static string nextControlName, focusedControl;

        public static Color color = Color.white;
        /// <summary>What the last whole frame drew.</summary>
        public static List<GUIRecord> LastFrame { get; private set; } = new List<GUIRecord>();

        public static GUISkin skin
        {
            get => currentSkin;
            set => currentSkin = value ?? new GUISkin();
        }

        internal static void BeginFrame()
        {
            drawing = new List<GUIRecord>();
            offsets.Clear();
            nextControlName = null;
        }

        internal static void EndFrame() => LastFrame = drawing;

        internal static void Reset()
        {
            LastFrame = new List<GUIRecord>();
            focusedControl = null;
            color = Color.white;
        }

        static Rect Record(string kind, Rect r, string text, bool on = false)
        {
            Vector2 o = offsets.Count > 0 ? offsets.Peek() : Vector2.zero;
            var screen = new Rect(r.x + o.x, r.y + o.y, r.width, r.height);
            drawing.Add(new GUIRecord { Kind = kind, Text = text, Rect = screen, On = on });
            return screen;
        }

        static bool Clicked(Rect screen) => Input.GetMouseButtonUp(0) && screen.Contains(Input.GuiMousePosition);

        public static bool Button(Rect position, string text) => Clicked(Record("button", position, text));

        public static void Label(Rect position, string text) => Record("label", position, text);

        public static void DrawTexture(Rect position, Texture image) => Record("texture", position, image == null ? "(none)" : image.name);

        public static bool Toggle(Rect position, bool value, string text) => Clicked(Record("toggle", position, text, value)) ? !value : value;

        /// <summary>Moves a value to where the mouse presses or releases on the bar.</summary>
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            Rect screen = Record("slider", position, value.ToString("0.00"));
            Vector2 mouse = Input.GuiMousePosition;
            if ((Input.GetMouseButton(0) || Input.GetMouseButtonUp(0)) && screen.Contains(mouse))
                value = leftValue + (mouse.x - screen.x) / screen.width * (rightValue - leftValue);
            return value;
        }

        /// <summary>Controls inside the view are placed from the view rect's corner, shifted by the scroll.</summary>
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
        {
            Vector2 o = offsets.Count > 0 ? offsets.Peek() : Vector2.zero;
            offsets.Push(new Vector2(o.x + position.x - viewRect.x - scrollPosition.x, o.y + position.y - viewRect.y - scrollPosition.y));
            return scrollPosition;
        }

        public static void EndScrollView()
        {
            if (offsets.Count > 0) offsets.Pop();
        }

        public static void SetNextControlName(string name) => nextControlName = name;

        public static void FocusControl(string name) => focusedControl = name;

        /// <summary>While focused, takes the characters typed this frame (backspace deletes), up to maxLength.</summary>
        public static string TextArea(Rect position, string text, int maxLength)
        {
            bool focused = nextControlName != null && nextControlName == focusedControl;
            nextControlName = null;
            if (focused)
                foreach (char ch in Input.inputString)
                {
                    if (ch == '\b') { if (text.Length > 0) text = text.Substring(0, text.Length - 1); }
                    else if (text.Length < maxLength) text += ch;
                }
            Record("textarea", position, text, focused);
            return text;
        }
    }
}
