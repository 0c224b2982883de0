// Stand-in for the Unity engine's input: keys, mouse and touches that the host sets between
// frames. A key press, a click and a touch's Began last one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { None, UpArrow, M }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>();
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static readonly HashSet<int> clicked = new HashSet<int>();
        static readonly List<Touch> touches = new List<Touch>();

        public static Vector3 mousePosition;
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
        public static bool GetMouseButtonDown(int button) => clicked.Contains(button);

        /// <summary>For a host: holds a key by name ("left", "right") or lets it go.</summary>
        public static void SetKey(string name, bool down) { if (down) held.Add(name); else held.Remove(name); }
        /// <summary>For a host: the key goes down for the next frame.</summary>
        public static void PressKey(KeyCode key) => pressed.Add(key);
        /// <summary>For a host: the mouse moves to the point and its button goes down for the next frame.</summary>
        public static void Click(Vector3 position, int button = 0) { mousePosition = position; clicked.Add(button); }
        /// <summary>For a host: a new finger touches the screen (Began, then Stationary).</summary>
        public static void Touch(Vector2 position) => touches.Add(new Touch { position = position, phase = TouchPhase.Began });
        /// <summary>For a host: the finger is lifted (Ended for the next frame, then gone).</summary>
        public static void Lift(int index = 0) => touches[index] = new Touch { position = touches[index].position, phase = TouchPhase.Ended };

        internal static void EndFrame()
        {
            pressed.Clear();
            clicked.Clear();
            touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
            for (int i = 0; i < touches.Count; i++)
                if (touches[i].phase == TouchPhase.Began) touches[i] = new Touch { position = touches[i].position, phase = TouchPhase.Stationary };
        }

        internal static void Reset()
        {
            pressed.Clear();
            clicked.Clear();
            held.Clear();
            touches.Clear();
            mousePosition = Vector3.zero;
        }
    }
}
