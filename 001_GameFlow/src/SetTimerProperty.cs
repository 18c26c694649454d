/*
 * Sets one property of a Timer resolved from _timer or _timerVar. _property selects the switch
 * case, and the new value comes through _valueVar.GetValue. An unresolved timer makes Execute do
 * nothing.
 */
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Modifies the values of a property of the specified @GameFlow{Timer}.
	/// </summary>
	[HelpAttribute("en", "Modifies the values of a property of the specified @GameFlow{Timer}.")]
	[HelpAttribute("es", "Modifica el valor de una propiedad del @GameFlow{Timer} especificado.")]
	[AddComponentMenu("GameFlow/Actions/Set Timer Property")]
	public class SetTimerProperty : Action, IExecutableInEditor
	{
		public enum Property
		{
			AutoRestart,
			Duration,
			IgnorePause,
			Type
		}
		
		
		#pragma warning disable
		[SerializeField] Timer _timer;
		[SerializeField] Variable _timerVar;
		[SerializeField] Property _property = Property.AutoRestart;
		/// <summary>
		/// One bool serves both AutoRestart and IgnorePause, so switching between them keeps the
		/// same value.
		/// </summary>
		[SerializeField] bool _boolValue = true;
		/// <summary>
		/// Read only by the Duration case.
		/// </summary>
		[SerializeField] float _floatValue;
		[SerializeField] TimerType _typeValue;
		[SerializeField] Variable _valueVar;
		#pragma warning restore
			
		public override void Setup() 
		{
			OnActivate.RegisterAllInactiveAsListeners();
		}
		
		public override void Execute() 
		{
			// The as cast turns a non-Timer result into null, which ends the call.
			Timer targetTimer = _timerVar.GetValue(_timer) as Timer;
			if (targetTimer == null) {
				return;
			}
			switch (_property) {
			case Property.AutoRestart:
				targetTimer.autoRestart = _valueVar.GetValue(_boolValue);
				break;
			case Property.Duration:
				targetTimer.duration = _valueVar.GetValue(_floatValue);
				break;
			case Property.IgnorePause:
				targetTimer.ignorePause = _valueVar.GetValue(_boolValue);
				break;
			case Property.Type:
				// The fetched value is cast back to TimerType before assignment.
				targetTimer.type = (TimerType)_valueVar.GetValue(_typeValue);
				break;
			// A _property outside the four members changes nothing.
			default:
				break;
			}
		}
	}
}
