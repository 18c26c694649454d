using System;

namespace GameFlow
{
	/// <summary>
	/// An object that sends events of given types to the listeners added to it.
	/// </summary>
	public interface IEventDispatcher
	{
		void AddListener(IEventListener listener, Type eventType);
		void RemoveListener(IEventListener listener, Type eventType);
	}
}
