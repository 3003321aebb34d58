// Stand-in for ControlFreak2's touch input: a key reads as held while the host presses its control.
using System.Collections.Generic;
using UnityEngine;

namespace ControlFreak2
{
    public static class CF2Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        /// <summary>The host presses (true) or releases (false) the touch control for a key.</summary>
        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed)
            {
                held.Add(key);
            }
            else
            {
                held.Remove(key);
            }
        }
    }
}
