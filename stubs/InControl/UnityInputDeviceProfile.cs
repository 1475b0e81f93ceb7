// Replacement for the InControl input library, written from this game's callers: a device layout
// read from the keyboard through UnityEngine.Input.
using System;
using UnityEngine;

namespace InControl
{
    public class InputControlMapping
    {
        public string Handle;
        public InputControlType Target;
        public InputControlSource Source;
    }

    /// <summary>
    /// Keys are digital, so Sensitivity and the dead zones are kept as the profile sets them and
    /// change no value.
    /// </summary>
    public class UnityInputDeviceProfile
    {
        public string Name { get; protected set; }
        public string Meta { get; protected set; }
        public string[] SupportedPlatforms { get; protected set; }
        public float Sensitivity { get; protected set; }
        public float LowerDeadZone { get; protected set; }
        public float UpperDeadZone { get; protected set; }
        public InputControlMapping[] ButtonMappings { get; protected set; }
        public InputControlMapping[] AnalogMappings { get; protected set; }

        /// <summary>
        /// Pressed while any of the keys is held.
        /// </summary>
        protected static InputControlSource KeyCodeButton(params KeyCode[] keys)
        {
            return new KeySource(keys, false);
        }

        /// <summary>
        /// Pressed while all of the keys are held.
        /// </summary>
        protected static InputControlSource KeyCodeComboButton(params KeyCode[] keys)
        {
            return new KeySource(keys, true);
        }

        /// <summary>
        /// -1 while the negative key is held, +1 while the positive one is, 0 for both.
        /// </summary>
        protected static InputControlSource KeyCodeAxis(KeyCode negative, KeyCode positive)
        {
            return new KeyAxisSource(negative, positive);
        }

        /// <summary>
        /// The strongest value among the mappings to that control.
        /// </summary>
        internal float GetValue(InputControlType target, InputDevice device)
        {
            float value = 0.0f;
            foreach (InputControlMapping[] mappings in new[] { ButtonMappings, AnalogMappings })
            {
                foreach (InputControlMapping mapping in mappings)
                {
                    float mapped = mapping.Target == target ? mapping.Source.GetValue(device) : 0.0f;
                    if (Math.Abs(mapped) > Math.Abs(value))
                        value = mapped;
                }
            }
            return value;
        }

        private class KeySource : InputControlSource
        {
            private readonly KeyCode[] _keys;
            private readonly bool _all;

            public KeySource(KeyCode[] keys, bool all)
            {
                _keys = keys;
                _all = all;
            }

            public float GetValue(InputDevice inputDevice)
            {
                return GetState(inputDevice) ? 1.0f : 0.0f;
            }

            public bool GetState(InputDevice inputDevice)
            {
                return _all ? Array.TrueForAll(_keys, Input.GetKey) : Array.Exists(_keys, Input.GetKey);
            }
        }

        private class KeyAxisSource : InputControlSource
        {
            private readonly KeyCode _negative;
            private readonly KeyCode _positive;

            public KeyAxisSource(KeyCode negative, KeyCode positive)
            {
                _negative = negative;
                _positive = positive;
            }

            public float GetValue(InputDevice inputDevice)
            {
                return (Input.GetKey(_positive) ? 1.0f : 0.0f) - (Input.GetKey(_negative) ? 1.0f : 0.0f);
            }

            public bool GetState(InputDevice inputDevice)
            {
                return GetValue(inputDevice) != 0.0f;
            }
        }
    }
}
