namespace GameFlow
{
	/// <summary>
	/// Raised when the object starts touching another.
	/// </summary>
	public class CollisionEnterEvent : CollisionEvent
	{
	}
}
