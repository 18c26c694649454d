namespace GameFlow
{
	/// <summary>
	/// Raised when the mouse button is released; asButton when it is released over the object
	/// it was pressed on.
	/// </summary>
	public class MouseUpEvent : MouseEvent
	{
		public bool asButton;
	}
}
