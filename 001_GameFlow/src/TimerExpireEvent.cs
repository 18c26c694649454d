namespace GameFlow
{
	/// <summary>
	/// Raised when a @GameFlow{Timer} expires; sent to the timer's listeners and to the listeners
	/// of every timer.
	/// </summary>
	public class TimerExpireEvent : EventObject
	{
		public Timer source;

		/// <summary>
		/// Adds a listener of the expiry of every timer.
		/// </summary>
		public static void AddListener(IEventListener listener)
		{
			GetListeners(typeof(TimerExpireEvent)).AddOnlyOnce(listener);
		}

		public static void RemoveListener(IEventListener listener)
		{
			GetListeners(typeof(TimerExpireEvent)).Remove(listener);
		}
	}
}
