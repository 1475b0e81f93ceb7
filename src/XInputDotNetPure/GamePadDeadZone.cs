namespace XInputDotNetPure
{
	/// <summary>
	/// Enumerate that represents the type of the dead zone.
	/// </summary>
	public enum GamePadDeadZone
	{
		Circular, // Circular dead zone.
		IndependentAxes, // Dead zone are given for independent axes.
		None // No dead zone.
	}
}
