/*
 * Defines an InControl device profile that lets a keyboard act as a gamepad on Windows, Mac and
 * Linux. CMain selects it by the class name "CustomProfile.KeyboardProfile", so renaming the class
 * or namespace means changing that string too. Each mapping ties keys to an InControl control
 * type, and CInput then reads those controls. For example, S drives Action1, which FirstPress_A
 * reports. Arrow keys feed both the DPad buttons and the left stick X axis.
 */
using UnityEngine;
using InControl;

namespace CustomProfile
{
    public class KeyboardProfile : UnityInputDeviceProfile
    {
        public KeyboardProfile()
        {
            Name = "Keyboard";
            Meta = "Standard Keyboard configuration for 2.5D sidescrollers.";

            SupportedPlatforms = new[]
            {
                "Windows",
                "Mac",
                "Linux"
            };

            // No lower dead zone, the full upper range and sensitivity 1 for key-driven input.
            Sensitivity = 1.0f;
            LowerDeadZone = 0.0f;
            UpperDeadZone = 1.0f;

            // Handles are labels only. The last mapping, held Up and S together, also targets
            // LeftBumper, so Q or that combo reads as the left bumper while Up and S still drive
            // DPadUp and Action1.
            ButtonMappings = new[]
            {
                new InputControlMapping
                {
                    Handle = "Pause",
                    Target = InputControlType.Pause,
                    Source = KeyCodeButton(KeyCode.Return, KeyCode.Escape)
                },

                new InputControlMapping
                {
                    Handle = "A",
                    Target = InputControlType.Action1,
                    Source = KeyCodeButton(KeyCode.S)
                },

                new InputControlMapping
                {
                    Handle = "X",
                    Target = InputControlType.Action3,
                    Source = KeyCodeButton(KeyCode.A)
                },

                new InputControlMapping
                {
                    Handle = "B",
                    Target = InputControlType.Action2,
                    Source = KeyCodeButton(KeyCode.D)
                },

                new InputControlMapping
                {
                    Handle = "Y",
                    Target = InputControlType.Action4,
                    Source = KeyCodeButton(KeyCode.W)
                },

                new InputControlMapping
                {
                    Handle = "LB",
                    Target = InputControlType.LeftBumper,
                    Source = KeyCodeButton(KeyCode.Q)
                },

                new InputControlMapping
                {
                    Handle = "RB",
                    Target = InputControlType.RightBumper,
                    Source = KeyCodeButton(KeyCode.E)
                },

                new InputControlMapping
                {
                    Handle = "DpadUp",
                    Target = InputControlType.DPadUp,
                    Source = KeyCodeButton(KeyCode.UpArrow)
                },

                new InputControlMapping
                {
                    Handle = "DpadDown",
                    Target = InputControlType.DPadDown,
                    Source = KeyCodeButton(KeyCode.DownArrow)
                },

                new InputControlMapping
                {
                    Handle = "DpadLeft",
                    Target = InputControlType.DPadLeft,
                    Source = KeyCodeButton(KeyCode.LeftArrow)
                },

                new InputControlMapping
                {
                    Handle = "DpadRight",
                    Target = InputControlType.DPadRight,
                    Source = KeyCodeButton(KeyCode.RightArrow)
                },

                new InputControlMapping
                {
                    Handle = "FrontSlashCombo",
                    Target = InputControlType.LeftBumper,
                    Source = KeyCodeComboButton(KeyCode.UpArrow, KeyCode.S)
                },

            };

            // Left and Right form LeftStickX and also drive the DPad buttons, so GetXAxisRaw adds
            // both before the sign: Right gives 1 + 1. With no Y axis mapped, vertical keys reach
            // GetYAxisRaw only through the DPad.
            AnalogMappings = new[]
            {
                new InputControlMapping
                {
                    Handle = "Move X",
                    Target = InputControlType.LeftStickX,
                    Source = KeyCodeAxis(KeyCode.LeftArrow, KeyCode.RightArrow)
                },
            };

        }
    }
}
