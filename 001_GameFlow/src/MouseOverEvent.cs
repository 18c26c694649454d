namespace GameFlow
{
	/// <summary>
	/// Raised each frame the mouse is over the object.
	/// </summary>
	public class MouseOverEvent : MouseEvent
	{
	}
}
