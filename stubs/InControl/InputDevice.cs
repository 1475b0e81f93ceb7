// Replacement for the InControl input library, written from this game's callers: a controller.
using System;

namespace InControl
{
    /// <summary>
    /// A device made from a profile reads its controls from the profile's sources; one made by the
    /// host (a stand-in gamepad) has its controls pressed with SetPressed.
    /// </summary>
    public class InputDevice
    {
        private static readonly int ControlCount = Enum.GetValues(typeof(InputControlType)).Length;

        private readonly InputControl[] _controls = new InputControl[ControlCount];
        private readonly float[] _held = new float[ControlCount];

        public InputDevice(string name, string meta)
        {
            Name = name;
            Meta = meta;
            DPad = new TwoAxisInputControl();
            LeftStick = new TwoAxisInputControl();
            for (int i = 0; i < ControlCount; i++)
                _controls[i] = new InputControl();
        }

        internal InputDevice(UnityInputDeviceProfile profile) : this(profile.Name, profile.Meta)
        {
            Profile = profile;
        }

        public string Name { get; private set; }
        public string Meta { get; private set; }
        internal UnityInputDeviceProfile Profile { get; private set; }

        /// <summary>
        /// X is right minus left, Y is up minus down.
        /// </summary>
        public TwoAxisInputControl DPad { get; private set; }

        /// <summary>
        /// X is the LeftStickX control; no device here moves the stick up or down.
        /// </summary>
        public TwoAxisInputControl LeftStick { get; private set; }

        public InputControl DPadUp { get { return GetControl(InputControlType.DPadUp); } }
        public InputControl DPadDown { get { return GetControl(InputControlType.DPadDown); } }
        public InputControl DPadLeft { get { return GetControl(InputControlType.DPadLeft); } }
        public InputControl DPadRight { get { return GetControl(InputControlType.DPadRight); } }
        public InputControl Action1 { get { return GetControl(InputControlType.Action1); } }
        public InputControl Action2 { get { return GetControl(InputControlType.Action2); } }
        public InputControl Action3 { get { return GetControl(InputControlType.Action3); } }
        public InputControl Action4 { get { return GetControl(InputControlType.Action4); } }
        public InputControl LeftBumper { get { return GetControl(InputControlType.LeftBumper); } }
        public InputControl RightBumper { get { return GetControl(InputControlType.RightBumper); } }
        public InputControl LeftTrigger { get { return GetControl(InputControlType.LeftTrigger); } }
        public InputControl RightTrigger { get { return GetControl(InputControlType.RightTrigger); } }

        public bool MenuWasPressed { get { return GetControl(InputControlType.Pause).WasPressed; } }

        /// <summary>
        /// True on the frame any of its buttons is pressed.
        /// </summary>
        public bool AnyButton
        {
            get
            {
                for (int i = 1; i < ControlCount; i++)
                {
                    if (_controls[i].WasPressed)
                        return true;
                }
                return false;
            }
        }

        public InputControl GetControl(InputControlType type)
        {
            return _controls[(int)type];
        }

        /// <summary>
        /// The host holds a control of its own device down, or lets it go; it counts from the next
        /// update.
        /// </summary>
        public void SetPressed(InputControlType type, bool pressed)
        {
            _held[(int)type] = pressed ? 1.0f : 0.0f;
        }

        /// <summary>
        /// Gives every control this frame's value; true when one of them was newly pressed.
        /// </summary>
        internal bool Update()
        {
            bool newPress = false;
            for (int i = 1; i < ControlCount; i++)
            {
                _controls[i].UpdateWithValue(Profile == null ? _held[i] : Profile.GetValue((InputControlType)i, this));
                newPress |= _controls[i].WasPressed;
            }
            DPad.UpdateWithAxes(DPadRight.Value - DPadLeft.Value, DPadUp.Value - DPadDown.Value);
            LeftStick.UpdateWithAxes(GetControl(InputControlType.LeftStickX).Value, 0.0f);
            return newPress;
        }
    }
}
