namespace GameFlow
{
	/// <summary>
	/// Raised when the application gets or loses the focus.
	/// Only sent to all its listeners, by the @GameFlow{ApplicationEventController}.
	/// </summary>
	public class ApplicationFocusEvent : EventObject
	{
		public bool focusStatus;

		public ApplicationFocusEvent(bool focusStatus)
		{
			this.focusStatus = focusStatus;
		}

		public static void AddListener(IEventListener listener)
		{
			GetListeners(typeof(ApplicationFocusEvent)).AddOnlyOnce(listener);
		}

		public static void RemoveListener(IEventListener listener)
		{
			GetListeners(typeof(ApplicationFocusEvent)).Remove(listener);
		}
	}
}
