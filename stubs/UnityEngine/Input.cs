// Stand-in for the Unity engine's input: keys, mouse and touches that the host sets between
// frames.
namespace UnityEngine
{
    public enum KeyCode { None, UpArrow, DownArrow, LeftArrow, RightArrow, Space, M }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static int touchCount => 0;
        public static Touch GetTouch(int index) => default;
        public static bool GetKey(string name) => false;
        public static bool GetKeyDown(KeyCode key) => false;
        public static bool GetMouseButtonDown(int button) => false;
        internal static void EndFrame() { }
        internal static void Reset() { }
    }
}
