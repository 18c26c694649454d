using System;
using System.Collections.Generic;

namespace GameFlow
{
	/// <summary>
	/// Base class for events. An event is sent to given listeners, or to all the listeners of its
	/// type.
	/// </summary>
	public class EventObject
	{
		private static readonly Dictionary<Type, List<IEventListener>> listenersByType = new Dictionary<Type, List<IEventListener>>();

		/// <summary>
		/// The listeners of every event of the given type, wherever it comes from.
		/// </summary>
		protected static List<IEventListener> GetListeners(Type eventType)
		{
			List<IEventListener> listeners;
			if (!listenersByType.TryGetValue(eventType, out listeners))
			{
				listeners = new List<IEventListener>();
				listenersByType[eventType] = listeners;
			}
			return listeners;
		}

		public void DispatchTo(List<IEventListener> listeners)
		{
			EventDispatcher.DispatchEventToListeners(this, listeners);
		}

		public void DispatchTo(List<UnityEngine.Object> listeners)
		{
			EventDispatcher.DispatchEventToListeners(this, listeners);
		}

		public virtual void DispatchToAll()
		{
			DispatchTo(GetListeners(GetType()));
		}
	}
}
