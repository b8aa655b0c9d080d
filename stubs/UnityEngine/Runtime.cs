// Plain stand-in for the Unity engine's runtime services and built-in components: Time, Input,
// Application, PlayerPrefs (kept in a file), Debug, AudioSource (Play prints what a player would
// hear), Light, TextMesh, Renderer and Material, Animator, OcclusionPortal, Texture (a blank
// placeholder) and the renderer's GL and Graphics (Graphics keeps what was drawn in the frame).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get { return (float)Engine.time; } }
        public static float deltaTime { get { return Engine.FrameTime; } }
    }

    public static class Input
    {
        /// <summary>True during the frame after the host's key press.</summary>
        public static bool anyKeyDown { get { return Engine.anyKeyDown; } }
        public static string[] GetJoystickNames() { return Engine.Joysticks.ToArray(); }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(string name) { Engine.pendingLoad = name; }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Engine.Quitting = true;
        }

        public static void OpenURL(string url) { Debug.Log("Opening URL " + url); }
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(Engine.PrefsFile)
                        ? File.ReadAllLines(Engine.PrefsFile).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                        : new Dictionary<string, int>();
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out var v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void Save() { File.WriteAllLines(Engine.PrefsFile, Values.Select(p => p.Key + "=" + p.Value)); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public class AudioSource : Behaviour
    {
        float level = 1;
        public float pitch = 1;
        public bool isPlaying { get; private set; }
        public float volume { get { return level; } set { level = Mathf.Clamp01(value); } }

        public void Play()
        {
            isPlaying = true;
            Debug.Log("[sound] " + name);
        }
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public float GetFloat(string name) { return parameters.TryGetValue(name, out var v) ? (float)v : 0; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out var v) && (bool)v; }
    }

    public class OcclusionPortal : Component
    {
        public bool open;
    }

    /// <summary>A blank placeholder for the game's art.</summary>
    public class Texture : Object { }

    public static class GL
    {
        public static void PushMatrix() { }
        public static void LoadOrtho() { }
        public static void PopMatrix() { }
    }

    public static class Graphics
    {
        /// <summary>The tint of each texture drawn in the last frame.</summary>
        public static readonly List<Color> drawn = new List<Color>();

        public static void DrawTexture(Rect screenRect, Texture texture, Rect sourceRect, int leftBorder, int rightBorder, int topBorder, int bottomBorder, Color color)
        {
            drawn.Add(color);
        }
    }
}
