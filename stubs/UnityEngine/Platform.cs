// Stand-in for the Unity engine's Application, RuntimePlatform, Time, Input, KeyCode and Debug. The host (or a test)
// sets the frame time and the input of each frame.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android
    }

    public static class Application
    {
        /// <summary>
        /// Where the save is written; "save" under the current folder unless the host or a test sets it.
        /// </summary>
        public static string persistentDataPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "save");

        /// <summary>
        /// Set by Quit; the host ends the run.
        /// </summary>
        public static bool quitRequested { get; set; }

        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        public static void Quit()
        {
            quitRequested = true;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Seconds of the current frame; the host sets it.
        /// </summary>
        public static float deltaTime { get; set; } = 0.1f;
    }

    public enum KeyCode
    {
        Escape = 27
    }

    /// <summary>
    /// Buttons and keys pressed by the host are down for the current frame only, until ClearFrame.
    /// </summary>
    public static class Input
    {
        static readonly HashSet<int> mouseButtons = new HashSet<int>();
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; set; }

        public static void Press(int mouseButton)
        {
            mouseButtons.Add(mouseButton);
        }

        public static void Press(KeyCode key)
        {
            keys.Add(key);
        }

        public static void ClearFrame()
        {
            mouseButtons.Clear();
            keys.Clear();
        }

        public static bool GetMouseButtonDown(int button)
        {
            return mouseButtons.Contains(button);
        }

        public static bool GetMouseButton(int button)
        {
            return mouseButtons.Contains(button);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keys.Contains(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
