using UnityEngine;


namespace GameFlow
{
	// Wait for a timer to expire.
	
	/// <summary>
	/// en@Waits the specified @GameFlow{Timer} for expiration.
	/// es@Espera hasta que el @GameFlow{Timer} especificado haya terminado.
	/// </summary>
	[AddComponentMenu("GameFlow/Actions/Wait For Timer")]
	[Help("en", "Waits the specified @GameFlow{Timer} for expiration.", null)]
	[Help("es", "Espera hasta que el @GameFlow{Timer} especificado haya terminado.", null)]
	public class WaitForTimer : Action 
	{
		[SerializeField] private Timer _target;
		[SerializeField] private Variable _targetVar;
		
		public Timer timer {
			get { return _targetVar.GetValue(_target) as Timer; }
		}
		
		public override bool Finished()
		{
			// Without a timer there is nothing to wait on, so the action finishes at once.
			return timer == null || timer.expired;
		}

	}
}
