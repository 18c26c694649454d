namespace GameFlow
{
	/// <summary>
	/// Raised each frame the object keeps touching another.
	/// </summary>
	public class CollisionStayEvent : CollisionEvent
	{
	}
}
