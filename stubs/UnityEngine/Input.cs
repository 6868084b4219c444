// Stand-in for Unity's engine: Input, whose state the host sets (mouse, keys, axes, touches, the object under the pointer).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Return, KeypadEnter, F1,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        Keypad0, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
    }

    public static class Input
    {
        static HashSet<int> buttons = new HashSet<int>(), buttonsDown = new HashSet<int>(), buttonsUp = new HashSet<int>();
        static HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
        static Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>Settable by the host: the pointer in screen pixels, origin bottom-left.</summary>
        public static Vector3 mousePosition { get; set; }
        /// <summary>Settable by the host: the fingers on the screen.</summary>
        public static Touch[] touches { get; set; } = new Touch[0];
        /// <summary>Host-facing: the GameObject under the pointer, which gets OnMouseEnter/Over/Exit/Down/Up.</summary>
        public static GameObject pointerObject;

        /// <summary>Host-facing: presses or releases a mouse button; Down/Up hold for the next frame.</summary>
        public static void SetMouseButton(int button, bool held)
        {
            if (held && buttons.Add(button)) buttonsDown.Add(button);
            if (!held && buttons.Remove(button)) buttonsUp.Add(button);
        }
        /// <summary>Host-facing: presses or releases a key; Down/Up hold for the next frame.</summary>
        public static void SetKey(KeyCode key, bool held)
        {
            if (held && keys.Add(key)) keysDown.Add(key);
            if (!held && keys.Remove(key)) keysUp.Add(key);
        }
        /// <summary>Host-facing: an axis value for the next frame (a scroll step of "Mouse ScrollWheel").</summary>
        public static void SetAxis(string name, float value) { axes[name] = value; }

        public static bool GetMouseButton(int button) { return buttons.Contains(button); }
        public static bool GetMouseButtonDown(int button) { return buttonsDown.Contains(button); }
        public static bool GetMouseButtonUp(int button) { return buttonsUp.Contains(button); }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetKeyDown(string name) { return GetKeyDown(Key(name)); }
        public static bool anyKey { get { return keys.Count > 0 || buttons.Count > 0; } }
        public static bool anyKeyDown { get { return keysDown.Count > 0 || buttonsDown.Count > 0; } }
        public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
        // Unity's default input manager: Submit is Return or keypad Enter.
        public static bool GetButtonDown(string buttonName)
        {
            if (buttonName == "Submit") return GetKeyDown(KeyCode.Return) || GetKeyDown(KeyCode.KeypadEnter);
            throw new ArgumentException("Input Button " + buttonName + " is not setup.");
        }
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }

        // Unity's key names: "9", "[9]", "f1", "return"...
        static KeyCode Key(string name)
        {
            if (name.Length == 1 && char.IsDigit(name[0])) return KeyCode.Alpha0 + (name[0] - '0');
            if (name.Length == 3 && name[0] == '[' && char.IsDigit(name[1])) return KeyCode.Keypad0 + (name[1] - '0');
            KeyCode k;
            if (Enum.TryParse(name, true, out k)) return k;
            throw new ArgumentException("Input Key named: " + name + " is unknown");
        }

        internal static void fEndFrame()
        {
            buttonsDown.Clear(); buttonsUp.Clear(); keysDown.Clear(); keysUp.Clear(); axes.Clear();
        }

        internal static void fReset()
        {
            fEndFrame();
            buttons.Clear(); keys.Clear();
            mousePosition = new Vector3(0f, 0f, 0f);
            touches = new Touch[0];
            pointerObject = null;
        }
    }
}
