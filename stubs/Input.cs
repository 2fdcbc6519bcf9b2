// Stand-in for the Unity engine's input: keys, buttons, axes, touches and GUI events, which the
// example and the tests set through Hold, Release, Press, Click, SetAxis and SetTouch.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode
    {
        None, Space, Return, Escape, UpArrow, DownArrow, RightArrow, LeftArrow,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        Joystick1Button0, Joystick1Button1, Joystick1Button2, Joystick1Button3, Joystick1Button4,
        Joystick1Button5, Joystick1Button6, Joystick1Button7, Joystick1Button8, Joystick1Button9,
        Joystick1Button10, Joystick1Button11, Joystick1Button12, Joystick1Button13, Joystick1Button14,
        Joystick1Button15, Joystick1Button16, Joystick1Button17, Joystick1Button18, Joystick1Button19,
        Joystick2Button0, Joystick2Button1, Joystick2Button2, Joystick2Button3, Joystick2Button4,
        Joystick2Button5, Joystick2Button6, Joystick2Button7, Joystick2Button8, Joystick2Button9,
        Joystick2Button10, Joystick2Button11, Joystick2Button12, Joystick2Button13, Joystick2Button14,
        Joystick2Button15, Joystick2Button16, Joystick2Button17, Joystick2Button18, Joystick2Button19
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum EventType { Layout, Repaint, KeyDown, MouseDown, Used }

    public class Event
    {
        public static Event current { get; internal set; }
        public EventType type { get; internal set; }
        public KeyCode keyCode { get; internal set; }
        internal string clicked;
    }

    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>();
        static readonly HashSet<string> pressed = new HashSet<string>(), taps = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly List<Touch> touches = new List<Touch>();
        static string click;
        internal static Event frameEvent = new Event();

        /// <summary>Holds a KeyCode or a button such as Fire1 from the next frame until released.</summary>
        public static void Hold(string name) { held.Add(name); pressed.Add(name); }
        public static void Release(string name) { held.Remove(name); }
        /// <summary>Presses a KeyCode or button in the next frame and releases it after that frame.</summary>
        public static void Press(string name) { pressed.Add(name); taps.Add(name); }
        /// <summary>Clicks the button labelled text in the next frame.</summary>
        public static void Click(string text) { click = text; }
        public static void SetAxis(string name, float value) { axes[name] = value; }
        /// <summary>Sets a touch, which is gone once its Ended or Canceled phase has been seen.</summary>
        public static void SetTouch(int fingerId, float x, float y, TouchPhase phase)
        {
            touches.RemoveAll(t => t.fingerId == fingerId);
            touches.Add(new Touch { fingerId = fingerId, position = new Vector2(x, y), phase = phase });
        }

        public static bool GetKey(KeyCode key) { return held.Contains(key.ToString()); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key.ToString()); }
        /// <summary>
        /// An unknown button name gives false here, while Unity throws an ArgumentException for a
        /// button not set up in its Input Manager.
        /// </summary>
        public static bool GetButton(string buttonName) { return held.Contains(buttonName); }
        public static bool GetButtonDown(string buttonName) { return down.Contains(buttonName); }
        /// <summary>
        /// An axis that was never set gives 0 here, while Unity throws for an axis not set up in
        /// its Input Manager.
        /// </summary>
        public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
        public static bool anyKeyDown { get { return down.Count > 0; } }
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        /// <summary>
        /// The acceleration is always zero here, while Unity reports the device's accelerometer.
        /// </summary>
        public static Vector3 acceleration { get { return Vector3.zero; } }

        internal static void BeginFrame()
        {
            down.Clear();
            down.UnionWith(pressed);
            held.UnionWith(pressed);
            pressed.Clear();
            KeyCode key = KeyCode.None;
            string name = down.FirstOrDefault(n => Enum.TryParse(n, out key));
            // Only one event is made per frame, and a key-down wins over a click. Unity sends each
            // input event separately, along with its Layout and Repaint passes.
            frameEvent = name != null ? new Event { type = EventType.KeyDown, keyCode = key }
                : click != null ? new Event { type = EventType.MouseDown, clicked = click }
                : new Event();
            click = null;
        }

        internal static void EndFrame()
        {
            held.ExceptWith(taps);
            taps.Clear();
            down.Clear();
            touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
        }

        internal static void Reset()
        {
            held.Clear(); down.Clear(); pressed.Clear(); taps.Clear(); axes.Clear(); touches.Clear();
            click = null;
        }
    }
}
