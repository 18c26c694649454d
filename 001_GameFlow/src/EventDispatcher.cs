using UnityEngine;
using System.Collections.Generic;

namespace GameFlow
{
	/// <summary>
	/// Event dispatcher.
	/// </summary>
    public class EventDispatcher
	{
        /// <summary>
        /// Dispatches a event to a list of listeners. 
        /// </summary>
        /// <param name="eventObject">Event object.</param>
        /// <param name="listeners">Listeners.</param>
        public static void DispatchEventToListeners(EventObject eventObject, List<IEventListener> listeners){
			// A null list is treated as empty.
			int count = listeners == null ? 0 : listeners.Count;
			for ( int i=0; i < count; i++ )
			{
                IEventListener listener = listeners[i];
				// Listeners that are disabled or destroyed are skipped, but they stay in the list.
				if ( listener != null && listener.IsListening() ){
					listener.EventReceived(eventObject);
                }   
			}
		}

        /// <summary>
        /// Dispatches a event to a list of listeners. 
        /// </summary>
        /// <param name="eventObject">Event object.</param>
        /// <param name="listeners">Listeners.</param>
        public static void DispatchEventToListeners(EventObject eventObject, List<Object> listeners){
			int count = listeners == null ? 0 : listeners.Count;
			for ( int i=0; i < count; i++ )
			{
				// Entries that do not implement IEventListener are skipped silently.
				IEventListener listener = listeners[i] as IEventListener;
				if ( listener != null && listener.IsListening() ){
					listener.EventReceived(eventObject);
                }   
			}
        }
    }
}
