// A plain stand-in for the Unity engine: time, input, randomness, scenes and the other static services.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode
    {
        LeftArrow,
        RightArrow,
        UpArrow,
        LeftShift,
        Space,
        Escape,
    }

    public static class Time
    {
        internal const float frameLength = 1f / 60;
        internal static int frameCount;
        /// <summary>Lasts across scene loads.</summary>
        public static float timeScale = 1;
        public static float deltaTime => frameLength * timeScale;
    }

    /// <summary>Key edges, derived from the keys the host holds in this frame and the last.</summary>
    public static class Input
    {
        private static HashSet<KeyCode> held = new HashSet<KeyCode>();
        private static HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();

        internal static void Hold(KeyCode[] keys)
        {
            heldBefore = held;
            held = new HashSet<KeyCode>(keys);
        }

        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !heldBefore.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && heldBefore.Contains(key);
    }

    public static class Random
    {
        private static readonly System.Random source = new System.Random();

        /// <summary>max is excluded.</summary>
        public static int Range(int min, int max) => source.Next(min, max);
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static bool fullScreen { get; private set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class Application
    {
        /// <summary>The run ends after this frame.</summary>
        public static void Quit() => Engine.quit = true;
    }

    /// <summary>Values kept in a small file, so that they outlast the run.</summary>
    public static class PlayerPrefs
    {
        internal const string file = "PlayerPrefs.txt";

        public static void SetInt(string key, int value)
        {
            var lines = File.Exists(file) ? File.ReadAllLines(file).Where(l => !l.StartsWith(key + "=")).ToList() : new List<string>();
            lines.Add(key + "=" + value);
            File.WriteAllLines(file, lines);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>The build order, which the scripts' comments fix.</summary>
        internal static readonly string[] buildScenes = { "FirstScene", "SecondScene", "ThirdScene" };
        internal static string active;
        internal static int pending = -1;

        public static Scene GetActiveScene() => new Scene { name = active };

        /// <summary>The load happens at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = Color.white;
    }
}

namespace UnityEngine.Audio
{
    /// <summary>Only here so that the namespace exists.</summary>
    public class AudioMixer
    {
    }
}
