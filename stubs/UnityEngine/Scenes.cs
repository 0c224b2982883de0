// Stand-in for the Unity engine's scene loading, Application and PlayerPrefs. Scenes are not
// written: the host registers a builder for each scene name, and a load runs it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string pending;
        static Scene active;

        /// <summary>For a host: the builder that makes a scene's objects when it loads.</summary>
        public static void Register(string sceneName, Action build) => builders[sceneName] = build;

        public static Scene GetActiveScene() => active;

        /// <summary>The load takes effect at the end of the frame, as in the engine.</summary>
        public static void LoadScene(string sceneName) => pending = sceneName;

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation(sceneName);
            Engine.updaters.Add(op.Advance);
            return op;
        }

        internal static void EndFrame()
        {
            if (pending == null) return;
            string sceneName = pending;
            pending = null;
            Load(sceneName);
        }

        internal static void Load(string sceneName)
        {
            Engine.Unload();
            active = new Scene { name = sceneName };
            Debug.Log("Scene loaded: " + sceneName);
            if (builders.TryGetValue(sceneName, out Action build)) build();
        }

        internal static void Reset()
        {
            pending = null;
            active = default;
        }
    }
}

namespace UnityEngine
{
    using UnityEngine.SceneManagement;

    /// <summary>Progress climbs by a tenth a frame to 0.9 and holds there until activation is allowed.</summary>
    public class AsyncOperation : YieldInstruction
    {
        readonly string sceneName;
        public float progress;
        public bool allowSceneActivation = true;
        public bool isDone;

        internal AsyncOperation(string sceneName) { this.sceneName = sceneName; }
        internal override bool Waiting => !isDone;

        internal bool Advance()
        {
            if (progress < 0.9f) progress = Math.Min(0.9f, progress + 0.1f);
            else if (allowSceneActivation)
            {
                progress = 1;
                isDone = true;
                SceneManager.LoadScene(sceneName);
            }
            return !isDone;
        }
    }

    public static class Application
    {
        public static void LoadLevel(string name) => SceneManager.LoadScene(name);
    }

    /// <summary>Ints and floats by key, kept in a file so that a second start sees what the first saved.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        /// <summary>The file; UNITY_PREFS names another, for a host or a test.</summary>
        public static string path = Environment.GetEnvironmentVariable("UNITY_PREFS")
            ?? Path.Combine(Path.GetTempPath(), "game.prefs");

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(path))
                    foreach (string[] p in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(p => p.Length == 3))
                        values[p[0]] = p[1] == "f" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)int.Parse(p[2]);
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void SetInt(string key, int value) { Values[key] = value; Save(); }
        public static void SetFloat(string key, float value) { Values[key] = value; Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }

        public static void Save()
        {
            File.WriteAllLines(path, Values.Select(kv => kv.Key + "\t" + (kv.Value is float f
                ? "f\t" + f.ToString("R", CultureInfo.InvariantCulture) : "i\t" + kv.Value)));
        }

        /// <summary>For a host: read the file again, as a new start of the program does.</summary>
        public static void Reload() => values = null;
    }
}
