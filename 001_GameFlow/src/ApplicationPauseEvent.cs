namespace GameFlow
{
	/// <summary>
	/// Raised when the application pauses or resumes.
	/// Only sent to all its listeners, by the @GameFlow{ApplicationEventController}.
	/// </summary>
	public class ApplicationPauseEvent : EventObject
	{
		public bool pauseStatus;

		public ApplicationPauseEvent(bool pauseStatus)
		{
			this.pauseStatus = pauseStatus;
		}

		public static void AddListener(IEventListener listener)
		{
			GetListeners(typeof(ApplicationPauseEvent)).AddOnlyOnce(listener);
		}

		public static void RemoveListener(IEventListener listener)
		{
			GetListeners(typeof(ApplicationPauseEvent)).Remove(listener);
		}
	}
}
