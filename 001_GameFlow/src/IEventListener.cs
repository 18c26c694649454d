namespace GameFlow
{
	/// <summary>
	/// An object that receives events while it is listening.
	/// </summary>
	public interface IEventListener
	{
		void EventReceived(EventObject e);
		bool IsListening();
	}
}
