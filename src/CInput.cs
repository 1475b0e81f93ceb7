/*
 * Wraps InControl for the rest of the game. Awake publishes the instance as Inst. Update caches
 * InputManager.ActiveDevice each frame, and most queries read button states from that cached
 * device, so they follow whichever device InControl reports as active. The overloads taking an
 * index skip the cache and read InputManager.Devices directly. A, B, X and Y map to InControl's
 * Action1 to Action4 in that order.
 */
using UnityEngine;
using InControl;

public class CInput : MonoBehaviour {

    /// <summary>
    /// Set by every Awake with no duplicate check, so Inst returns the last CInput to wake.
    /// </summary>
    private static CInput _inst;
	
	/// <summary>
	/// Null until the first Update; before that, every query except FirstPressStart dereferences
	/// null.
	/// </summary>
	private InputDevice activeDevice;
	private InputControl control;

    public static CInput Inst
    {
        get
        {
            return _inst;
        }
    }

	void Awake ()
	{
        _inst = this;
	}

	void Update ()
	{
        // Re-read each frame so a switch between keyboard and pad is followed on the next frame.
        activeDevice = InputManager.ActiveDevice;
	}

    //Left Stick / Dpad
    public float GetXAxisRaw()
    {
        // DPad and stick X are added before CMath.Sign, so stick -0.4 with DPad right 1 gives the
        // sign of 0.6.
        return CMath.Sign(activeDevice.DPad.X + activeDevice.LeftStick.X);
    }

    public float GetYAxisRaw()
    {
        return CMath.Sign(activeDevice.DPad.Y + activeDevice.LeftStick.Y);
    }

    //Left
    public bool FirstPress_Left()
    {
        // WasPressed is true only on the press frame, IsPressed on every held frame, and
        // WasReleased on the release frame, as InControl defines them.
        return activeDevice.DPadLeft.WasPressed;
    }

    public bool IsPressed_Left()
    {
        return activeDevice.DPadLeft.IsPressed;
    }

    /// <summary>
    /// Reads a fixed device, not the active one, and needs index to be below
    /// InputManager.Devices.Count.
    /// </summary>
    public bool IsPressed_Left(int index)
    {
        return InputManager.Devices[index].DPadLeft.IsPressed;
    }

    public bool WasReleased_Left()
    {
        return activeDevice.DPadLeft.WasReleased;
    }

    //Right
    public bool FirstPress_Right()
    {
        return activeDevice.DPadRight.WasPressed;
    }

    public bool IsPressed_Right()
    {
        return activeDevice.DPadRight.IsPressed;
    }

    public bool IsPressed_Right(int index)
    {
        return InputManager.Devices[index].DPadRight.IsPressed;
    }

    public bool WasReleased_Right()
    {
        return activeDevice.DPadRight.WasReleased;
    }

    //Up
    public bool FirstPress_Up()
    {
        return activeDevice.DPadUp.WasPressed;
    }

    public bool IsPressed_Up()
    {
        return activeDevice.DPadUp.IsPressed;
    }

    public bool WasReleased_Up()
    {
        return activeDevice.DPadUp.WasReleased;
    }

    //Down
    public bool FirstPress_Down()
    {
        return activeDevice.DPadDown.WasPressed;
    }

    public bool IsPressed_Down()
    {
        return activeDevice.DPadDown.IsPressed;
    }

    public bool WasReleased_Down()
    {
        return activeDevice.DPadDown.WasReleased;
    }

    //A
    public bool FirstPress_A()
    {
        // The keyboard profile binds S, D, A and W to Action1 to Action4, so keyboard S reads as A
        // here.
        return activeDevice.Action1.WasPressed;
    }

    public bool FirstPress_A(int index)
    {
        return InputManager.Devices[index].Action1.WasPressed;
    }

    public bool IsPressed_A()
    {
        return activeDevice.Action1.IsPressed;
    }

    public bool WasReleased_A()
    {
        return activeDevice.Action1.WasReleased;
    }

    public bool WasReleased_A(int index)
    {
        return InputManager.Devices[index].Action1.WasReleased;
    }

    //B
    public bool FirstPress_B()
    {
        return activeDevice.Action2.WasPressed;
    }

    public bool IsPressed_B()
    {
        return activeDevice.Action2.IsPressed;
    }

    public bool WasReleased_B()
    {
        return activeDevice.Action2.WasReleased;
    }

    //X
    public bool FirstPress_X()
    {
        return activeDevice.Action3.WasPressed;
    }

    public bool FirstPress_X(int index)
    {
        return InputManager.Devices[index].Action3.WasPressed;
    }

    public bool IsPressed_X()
    {
        return activeDevice.Action3.IsPressed;
    }

    public bool WasReleased_X()
    {
        return activeDevice.Action3.WasReleased;
    }

    //Y
    public bool FirstPress_Y()
    {
        return activeDevice.Action4.WasPressed;
    }

    public bool IsPressed_Y()
    {
        return activeDevice.Action4.IsPressed;
    }

    public bool WasReleased_Y()
    {
        return activeDevice.Action4.WasReleased;
    }

    //Left Bumper
    public bool FirstPress_LeftBumper()
    {
        return activeDevice.LeftBumper.WasPressed;
    }

    public bool IsPressed_LeftBumper()
    {
        return activeDevice.LeftBumper.IsPressed;
    }

    public bool WasReleased_LeftBumper()
    {
        return activeDevice.LeftBumper.WasReleased;
    }

    //Right Bumper
    public bool FirstPress_RightBumper()
    {
        return activeDevice.RightBumper.WasPressed;
    }

    public bool IsPressed_RightBumper()
    {
        return activeDevice.RightBumper.IsPressed;
    }

    public bool WasReleased_RightBumper()
    {
        return activeDevice.RightBumper.WasReleased;
    }

    //Left Trigger
    public bool FirstPress_LeftTrigger()
    {
        return activeDevice.LeftTrigger.WasPressed;
    }

    public bool IsPressed_LeftTrigger()
    {
        return activeDevice.LeftTrigger.IsPressed;
    }

    public bool WasReleased_LeftTrigger()
    {
        return activeDevice.LeftTrigger.WasReleased;
    }

    /// <summary>
    /// Analog pull of the trigger, unlike the boolean checks above it.
    /// </summary>
    public float LeftTriggerValue()
    {
        return activeDevice.LeftTrigger.Value;
    }

    //Right Trigger
    public bool FirstPress_RightTrigger()
    {
        return activeDevice.RightTrigger.WasPressed;
    }

    public bool IsPressed_RightTrigger()
    {
        return activeDevice.RightTrigger.IsPressed;
    }

    public bool WasReleased_RightTrigger()
    {
        return activeDevice.RightTrigger.WasReleased;
    }

    public float RightTriggerValue()
    {
        return activeDevice.RightTrigger.Value;
    }

    //Start
    public bool FirstPressStart()
    {
        // Fetches the device itself when called before the first Update, so a menu check on the
        // first frame still has a device.
        if (activeDevice == null)
            activeDevice = InputManager.ActiveDevice;

        return activeDevice.MenuWasPressed;
    }

    //Utility
    public int GetActiveDeviceIndex()
    {
        // Devices are matched by their Meta string rather than by reference; the first device with
        // the same Meta wins.
        for(int i = 0; i < InputManager.Devices.Count; i++)
        {
            if (InputManager.Devices[i].Meta == activeDevice.Meta)
                return i;
        }

        // With no match, index 0 is returned, the same as a match on the first device.
        return 0;
    }

    public bool GetAnyButtonDown()
    {
        return activeDevice.AnyButton;
    }
}
