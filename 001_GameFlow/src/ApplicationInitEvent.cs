namespace GameFlow
{
	/// <summary>
	/// Raised once, when the application first runs.
	/// Only sent to all its listeners, by the @GameFlow{ApplicationEventController}.
	/// </summary>
	public class ApplicationInitEvent : EventObject
	{
		public static void AddListener(IEventListener listener)
		{
			GetListeners(typeof(ApplicationInitEvent)).AddOnlyOnce(listener);
		}

		public static void RemoveListener(IEventListener listener)
		{
			GetListeners(typeof(ApplicationInitEvent)).Remove(listener);
		}
	}
}
