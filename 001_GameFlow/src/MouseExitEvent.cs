namespace GameFlow
{
	/// <summary>
	/// Raised when the mouse leaves the object.
	/// </summary>
	public class MouseExitEvent : MouseEvent
	{
	}
}
