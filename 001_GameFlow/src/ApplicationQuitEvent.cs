namespace GameFlow
{
	/// <summary>
	/// Raised when the application quits.
	/// Only sent to all its listeners, by the @GameFlow{ApplicationEventController}.
	/// </summary>
	public class ApplicationQuitEvent : EventObject
	{
		public static void AddListener(IEventListener listener)
		{
			GetListeners(typeof(ApplicationQuitEvent)).AddOnlyOnce(listener);
		}

		public static void RemoveListener(IEventListener listener)
		{
			GetListeners(typeof(ApplicationQuitEvent)).Remove(listener);
		}
	}
}
