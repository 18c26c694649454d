namespace GameFlow
{
	/// <summary>
	/// Raised when the object stops touching another.
	/// </summary>
	public class CollisionExitEvent : CollisionEvent
	{
	}
}
