// Stand-in for the Unity engine's animation, audio, rendering and immediate-mode GUI. Nothing is
// drawn or heard: each records what the scripts ask of it, for a host to read.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        /// <summary>Parameter values by name; a trigger is true once set.</summary>
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        /// <summary>The last state played.</summary>
        public string state;
        public float speed = 1;

        public void Play(string stateName) => state = stateName;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && v is bool b && b;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public float GetFloat(string name) => parameters.TryGetValue(name, out object v) && v is float f ? f : 0;
        public void SetTrigger(string name) => parameters[name] = true;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;
        /// <summary>Every clip played, in order; Play adds clip.</summary>
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void Play() { isPlaying = true; played.Add(clip); }
        public void PlayOneShot(AudioClip c) => played.Add(c);
    }

    public class Material : Object { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class MeshRenderer : Renderer { }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public static class RenderSettings
    {
        public static Material skybox;
        public static Color ambientSkyColor;
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public static class GUI
    {
        /// <summary>The texts of this frame's boxes and labels.</summary>
        public static readonly List<string> texts = new List<string>();
        public static void Box(Rect position, string text) => texts.Add(text);
        public static void Label(Rect position, string text) => texts.Add(text);
    }
}
