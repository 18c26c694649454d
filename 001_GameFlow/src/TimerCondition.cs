/*
 * Reads a Timer's expired or stopped flag, or its negation. The timer comes from passing the
 * serialized _timer to _timerVar.GetValue.
 */
using UnityEngine;

namespace GameFlow
{
	[AddComponentMenu("GameFlow/Conditions/Timer")]
	[Help("en", "Evaluates properties of the specified @GameFlow{Timer} component.")]
	[Help("es", "Evalúa las propiedades del componente temporizador (@GameFlow{Timer}) especificado.")]
	public class TimerCondition : Condition
	{
		#region Enums

		public enum Comparison
		{
			IsExpired = 0,
			IsNotExpired = 1,
			IsStopped = 2,
			IsNotStopped = 3
		}

		#endregion Enums

		#region Editor Variables

		[SerializeField]
		private Timer _timer = null;

		[SerializeField]
#pragma warning disable 0414
		private Variable _timerVar = null;
#pragma warning restore 0414

		[SerializeField]
		private Comparison _comparison = Comparison.IsExpired;

		#endregion Editor Variables

		#region Public Methods

		public override bool Evaluate()
		{
			Timer timer = _timerVar.GetValue(_timer) as Timer;
			// With no timer every comparison is false, the negated ones included.
			if (timer == null) { return false; }
			switch (_comparison)
			{
				// Expired and stopped are separate flags, and each is tested on its own.
				case Comparison.IsExpired: return timer.expired;
				case Comparison.IsNotExpired: return !timer.expired;
				case Comparison.IsStopped: return timer.stopped;
				case Comparison.IsNotStopped: return !timer.stopped;
				default: return false;
			}
		}

		#endregion Public Methods
	}
}
