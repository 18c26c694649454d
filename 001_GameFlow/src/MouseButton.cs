namespace GameFlow
{
	/// <summary>
	/// The mouse buttons, numbered as the engine's Input numbers them.
	/// </summary>
	public enum MouseButton
	{
		Left,
		Right,
		Middle
	}
}
