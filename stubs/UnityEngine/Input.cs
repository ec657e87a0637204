// Stand-in for UnityEngine.Input: touches and keys that the host set for the frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        /// <summary>
        /// Cleared after every Host.Step; Unity lists a held touch each frame.
        /// </summary>
        internal static Touch[] touches = new Touch[0];
        internal static List<KeyCode> keysDown = new List<KeyCode>();
        internal static List<KeyCode> keysUp = new List<KeyCode>();

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return keysUp.Contains(key);
        }
    }
}
