/*
 * Event base carrying a Parameter to its listeners.
 */
namespace GameFlow
{
    public class ParameterEvent : EventObject
    {
        /// <summary>
        /// Parameter.DispatchChangeEvent sets this to the dispatching parameter itself.
        /// </summary>
        public Parameter parameter;
    }
}
