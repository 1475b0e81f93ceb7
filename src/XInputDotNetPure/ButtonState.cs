namespace XInputDotNetPure
{
	/// <summary>
	/// Represents the state of a button.
	/// </summary>
	public enum ButtonState
	{
		Pressed, // The button is pressed.
		Released, // The button is released.
	}
}
