namespace GameFlow
{
	/// <summary>
	/// Raised each frame another collider stays in the trigger.
	/// </summary>
	public class TriggerStayEvent : TriggerEvent
	{
	}
}
