// Stand-in for the Unity engine's static services: Time, Screen, Input and Touch, PlayerPrefs
// (ints in memory for the life of the process), Application and the immediate-mode GUI, whose
// Button and Label record what they draw for the host to read.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>Every frame is 0.02 s, with one FixedUpdate a frame.</summary>
        public static float deltaTime { get { return 0.02f; } }
        public static float time { get { return (float) (Engine.frame * 0.02); } }
        public static float timeSinceLevelLoad { get { return (float) (Engine.levelFrame * 0.02); } }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 320;
        public static int height { get; private set; } = 480;

        /// <summary>The device's resolution, set by the host.</summary>
        public static Resolution currentResolution { get; internal set; } = new Resolution { width = 320, height = 480 };

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        public static int touchCount { get { return Engine.touches.Length; } }
        public static Touch GetTouch(int index) { return Engine.touches[index]; }

        /// <summary>The first touch's position, as a phone reports it.</summary>
        public static Vector3 mousePosition { get; internal set; }
    }

    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out int v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Application
    {
        /// <summary>Loads at the end of the frame.</summary>
        public static void LoadLevel(string name) { Engine.pendingLoad = name; }

        /// <summary>By the index in the build's scene list.</summary>
        public static void LoadLevel(int index) { Engine.pendingLoad = Engine.Build[index].Key; }

        public static void Quit() { Engine.QuitRequested = true; }
    }

    public static class GUI
    {
        public static GUISkin skin;

        /// <summary>True when the frame's click lies inside the rect, edges included; a click is taken once.</summary>
        public static bool Button(Rect position, string text)
        {
            Engine.Drawn.Add(new Drawing("Button", position, text, skin));
            if (Engine.click is Vector2 p && position.Contains(p))
            {
                Engine.click = null;
                return true;
            }
            return false;
        }

        public static void Label(Rect position, string text) { Engine.Drawn.Add(new Drawing("Label", position, text, skin)); }
    }

    /// <summary>A button or label that the last frame drew.</summary>
    public sealed record Drawing(string Kind, Rect Rect, string Text, GUISkin Skin);
}
