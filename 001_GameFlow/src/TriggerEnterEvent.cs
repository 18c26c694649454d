namespace GameFlow
{
	/// <summary>
	/// Raised when another collider enters the trigger.
	/// </summary>
	public class TriggerEnterEvent : TriggerEvent
	{
	}
}
