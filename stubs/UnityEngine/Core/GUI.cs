// Stand-in for UnityEngine's immediate-mode GUI: OnGUI runs once a frame, nothing is drawn; the frame's controls are recorded and buttons answer clicks from Input.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyleState
    {
        public Texture2D background { get; set; }
        public Color textColor { get; set; } = Color.black;
    }

    public class GUIStyle
    {
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public int fontSize { get; set; }
    }

    // One control of this frame's OnGUI pass.
    public struct GUIControl
    {
        public string kind;
        public Rect rect;
        public string text;
        public GUIStyle style;
    }

    public static class GUI
    {
        static readonly List<GUIControl> s_Controls = new List<GUIControl>();
        static int s_Frame = -1;

        // The controls passed during this frame's OnGUI calls (what would be shown).
        public static GUIControl[] controls => s_Controls.ToArray();

        static void Record(string kind, Rect rect, string text, GUIStyle style)
        {
            if (s_Frame != Time.frameCount) { s_Frame = Time.frameCount; s_Controls.Clear(); }
            s_Controls.Add(new GUIControl { kind = kind, rect = rect, text = text, style = style });
        }

        public static void Label(Rect position, string text, GUIStyle style) => Record("Label", position, text, style);

        // True in the frame the left mouse button is released inside the rect (GUI space: y down from the top).
        public static bool Button(Rect position, string text)
        {
            Record("Button", position, text, null);
            Vector3 m = Input.mousePosition;
            return Input.GetMouseButtonUp(0) && position.Contains(new Vector2(m.x, Screen.height - m.y));
        }

        // Calls OnGUI on the running behaviours once per frame.
        internal static void RunOnGUI(List<MonoBehaviour> running)
        {
            s_Frame = Time.frameCount;
            s_Controls.Clear();
            foreach (MonoBehaviour mb in running)
                if (!mb.m_Destroyed && mb.m_EnableCalled) PlayerLoop.CallLifecycle(mb, "OnGUI");
        }
    }
}
