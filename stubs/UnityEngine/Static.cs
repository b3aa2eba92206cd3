// Stand-in for the Unity engine: time, keyboard input, the log and saved preferences, as the
// scripts in src/ call them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A fixed frame step of 1/60 s.
    /// </summary>
    public static class Time
    {
        public static float deltaTime
        {
            get { return 1f / 60f; }
        }
    }

    /// <summary>
    /// The keys that the scripts read.
    /// </summary>
    public enum KeyCode
    {
        X,
        C,
        Space,
        LeftArrow,
        RightArrow,
        UpArrow,
        DownArrow
    }

    /// <summary>
    /// The keys that the host holds for the current frame.
    /// </summary>
    public static class Input
    {
        public static bool GetKey(KeyCode key)
        {
            return Engine.IsHeld(key);
        }

        /// <summary>
        /// True on the first frame that the key is held.
        /// </summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.IsPressed(key);
        }
    }

    /// <summary>
    /// Writes messages to standard output.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// Values kept for the whole run, across scene loads.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public static float GetFloat(string key)
        {
            return floats.TryGetValue(key, out float value) ? value : 0;
        }

        public static void SetFloat(string key, float value)
        {
            floats[key] = value;
        }
    }
}
