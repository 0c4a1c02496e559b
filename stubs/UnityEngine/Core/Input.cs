// Stand-in for UnityEngine's Input and Screen: state the host or tests set through public static setters.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static readonly bool[] s_Mouse = new bool[3], s_MouseLast = new bool[3], s_MouseDown = new bool[3], s_MouseUp = new bool[3];
        static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
        static Touch[] s_Touches = new Touch[0];

        public static Vector3 mousePosition { get; set; }

        public static int touchCount => s_Touches.Length;
        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= s_Touches.Length) throw new ArgumentException("Index out of bounds.");
            return s_Touches[index];
        }

        // Host/test setter: the touches of the coming frames.
        public static void SetTouches(params Touch[] touches) => s_Touches = touches == null ? new Touch[0] : (Touch[])touches.Clone();

        public static bool GetMouseButton(int button) => button >= 0 && button < 3 && s_Mouse[button];
        public static bool GetMouseButtonDown(int button) => button >= 0 && button < 3 && s_MouseDown[button];
        public static bool GetMouseButtonUp(int button) => button >= 0 && button < 3 && s_MouseUp[button];

        // Host/test setter: the button state for the coming frames (down/up are derived per frame).
        public static void SetMouseButton(int button, bool pressed) => s_Mouse[button] = pressed;

        public static float GetAxis(string axisName) => s_Axes.TryGetValue(axisName, out float v) ? v : 0f;

        // Host/test setter: an axis value ("Horizontal", "Mouse X"...).
        public static void SetAxis(string axisName, float value) => s_Axes[axisName] = value;

        // Called by PlayerLoop at the start of a frame: derives the down/up edges from the previous frame.
        internal static void BeginFrame()
        {
            for (int i = 0; i < 3; i++)
            {
                s_MouseDown[i] = s_Mouse[i] && !s_MouseLast[i];
                s_MouseUp[i] = !s_Mouse[i] && s_MouseLast[i];
                s_MouseLast[i] = s_Mouse[i];
            }
        }

        internal static void ResetState()
        {
            Array.Clear(s_Mouse, 0, 3); Array.Clear(s_MouseLast, 0, 3); Array.Clear(s_MouseDown, 0, 3); Array.Clear(s_MouseUp, 0, 3);
            s_Axes.Clear();
            s_Touches = new Touch[0];
            mousePosition = Vector3.zero;
        }
    }

    public static class Screen
    {
        // Settable by the host.
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;

        internal static void ResetState() { width = 1080; height = 1920; }
    }
}
