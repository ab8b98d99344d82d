// Stand-in for Unity: frame time, input, random numbers, maths and the log, written from the
// game's calls alone.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        static readonly HashSet<string> buttons = new HashSet<string>();
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly HashSet<int> mouseButtons = new HashSet<int>();

        public static bool GetButtonDown(string buttonName)
        {
            return buttons.Contains(buttonName);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keys.Contains(key);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return mouseButtons.Contains(button);
        }

        /// <summary>
        /// The host's part: the button is down for the next frame.
        /// </summary>
        public static void Press(string buttonName)
        {
            buttons.Add(buttonName);
        }

        /// <summary>
        /// The host's part: the key is down for the next frame.
        /// </summary>
        public static void Press(KeyCode key)
        {
            keys.Add(key);
        }

        /// <summary>
        /// The host's part: the mouse button is down for the next frame. As in Unity's default
        /// input settings, the left button (0) also presses "Fire1".
        /// </summary>
        public static void PressMouseButton(int button)
        {
            mouseButtons.Add(button);
            if (button == 0)
            {
                buttons.Add("Fire1");
            }
        }

        internal static void Release()
        {
            buttons.Clear();
            keys.Clear();
            mouseButtons.Clear();
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// Both ends inclusive.
        /// </summary>
        public static float Range(float min, float max)
        {
            return min + (float)(random.Next() / (double)(int.MaxValue - 1)) * (max - min);
        }

        /// <summary>
        /// max is exclusive.
        /// </summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Mathf
    {
        public static float Abs(float f)
        {
            return System.Math.Abs(f);
        }

        public static float Sign(float f)
        {
            return f >= 0 ? 1 : -1;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }

        /// <summary>
        /// Draws nothing: there is no editor view here.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }
}
