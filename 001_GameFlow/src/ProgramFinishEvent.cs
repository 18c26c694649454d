using System.Collections.Generic;

namespace GameFlow
{
    public class ProgramFinishEvent : EventObject
    {
        public Program program;
        
        public ProgramFinishEvent(Program program)
        {
            this.program = program;
        }

        /// <summary>
        /// Shared by every instance, so global listeners receive finishes of all programs.
        /// </summary>
        private static List<IEventListener> listeners = new List<IEventListener>();
        
        /// <summary>
        /// Dispatches the event to all registered listeners.
        /// </summary>
        public override void DispatchToAll()
        {
            EventDispatcher.DispatchEventToListeners(this, listeners);
        }

        /// <summary>
        /// Adds listerner to receive all dispatched events.
        /// </summary>
        /// <param name="listener">Listener to add.</param>
        public static void AddListener(IEventListener listener)
        {
            // Adding the same listener twice has no extra effect.
            listeners.AddOnlyOnce(listener);
        }

        /// <summary>
        /// Removes listener to receive all dispatched events.
        /// </summary>
        /// <param name="listener">Listener to remove.</param>
        public static void RemoveListener(IEventListener listener)
        {
            listeners.Remove(listener);
        }
    }
}
