namespace GameFlow
{
	/// <summary>
	/// Raised when the mouse button is pressed over the object.
	/// </summary>
	public class MouseDownEvent : MouseEvent
	{
	}
}
