namespace GameFlow
{
	/// <summary>
	/// Raised when another collider leaves the trigger.
	/// </summary>
	public class TriggerExitEvent : TriggerEvent
	{
	}
}
