// Replacement for the InControl input library, written from this game's callers: the controls a
// device has.
namespace InControl
{
    /// <summary>
    /// None names no control: a mapping to it drives nothing.
    /// </summary>
    public enum InputControlType
    {
        None,
        Pause,
        Action1,
        Action2,
        Action3,
        Action4,
        LeftBumper,
        RightBumper,
        LeftTrigger,
        RightTrigger,
        DPadUp,
        DPadDown,
        DPadLeft,
        DPadRight,
        LeftStickX
    }
}
