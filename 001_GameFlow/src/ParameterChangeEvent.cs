/*
 * Event that Parameter.DispatchChangeEvent sends to listeners registered under exactly this type.
 */
namespace GameFlow
{
    public class ParameterChangeEvent : ParameterEvent
    {
    }
}
