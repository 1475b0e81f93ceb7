namespace XInputDotNetPure
{
	/// <summary>
	/// Enumerate that represents a player index.
	/// </summary>
	public enum PlayerIndex
	{
		One, // Player 1
		Two, // Player 2
		Three, // Player 3
		Four, // Player 4
	}
}
