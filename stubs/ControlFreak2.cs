// Stand-in for Control Freak 2 (ControlFreak2.CF2Input): axes of the touch controls, set by the
// host.
using System.Collections.Generic;

namespace ControlFreak2
{
    public static class CF2Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        /// <summary>For a host: hold an axis at a value, as a touch control would.</summary>
        public static void SetAxis(string name, float value) => axes[name] = value;
        public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0;
        internal static void Reset() => axes.Clear();
    }
}
