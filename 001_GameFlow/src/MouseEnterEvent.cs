namespace GameFlow
{
	/// <summary>
	/// Raised when the mouse enters the object.
	/// </summary>
	public class MouseEnterEvent : MouseEvent
	{
	}
}
