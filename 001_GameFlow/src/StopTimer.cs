/*
 * Stops a Timer taken from an optional bound Variable or from the serialized reference. If the
 * value is missing or is not a Timer, nothing happens.
 */
using UnityEngine;


namespace GameFlow
{
	[AddComponentMenu("GameFlow/Actions/Stop Timer")]
	[Help("en", "Stops the specified @GameFlow{Timer}.", null)]
	[Help("es", "Detiene el temporizador @GameFlow{Timer} especificado.", null)]
	public class StopTimer : Action 
	{
		[SerializeField] private Timer _target;
		[SerializeField] private Variable _targetVar;

		// Execute the action.
		public override void Execute()
		{
			Timer timer = _targetVar.GetValue(_target) as Timer;
			if (timer != null)
				timer.Stop(false);
		}
	}
}
