// Stand-in for the game engine's static services: frame time, keyboard, random numbers and the
// log. The driver sets the frame time and the held keys.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        UpArrow,
        DownArrow,
        LeftArrow,
        RightArrow
    }

    public static class Time
    {
        /// <summary>
        /// Seconds of the current frame, set by the driver before it calls Update.
        /// </summary>
        public static float deltaTime;
    }

    public static class Input
    {
        /// <summary>
        /// The keys held in the current frame, set by the driver.
        /// </summary>
        public static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key)
        {
            return heldKeys.Contains(key);
        }
    }

    public static class Random
    {
        private static readonly System.Random generator = new System.Random();

        /// <summary>
        /// A whole number from min up to, but not including, max.
        /// </summary>
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }
}
