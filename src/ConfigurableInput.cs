using UnityEngine;

/// <summary>
/// The game's keys, each bound to a KeyCode.
/// </summary>
public class ConfigurableInput
{
        public enum Key { Escape };
        private static KeyCode[] aBinding = { KeyCode.Escape };

        public static bool GetKeyDown(Key key)
        {
            return Input.GetKeyDown(aBinding[(int)key]);
        }
}
