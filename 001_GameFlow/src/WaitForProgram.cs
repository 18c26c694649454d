/*
 * Holds a flow until a chosen Program finishes. FirstStep captures the target once, and Finished
 * then polls that captured program until its finished flag is set.
 */
using UnityEngine;


namespace GameFlow
{
	/// <summary>
	/// es@Espera hasta que el programa (@GameFlow{Program}) especificado termine.
	/// en@Waits for the specified @GameFlow{Program} to finish.
	/// </summary>
	[AddComponentMenu("GameFlow/Actions/Wait For Program")]
	[Help("es", "Espera hasta que el programa (@GameFlow{Program}) especificado termine.", null)]
	[Help("en", "Waits for the specified @GameFlow{Program} to finish.", null)]
	public class WaitForProgram : Action
	{
		[SerializeField] private Program _program;
		[SerializeField] private Variable _programVar;			// Object (Program)
		private Program _runningProgram;

		
		public Program program {
			get { return _programVar.GetValue(_program) as Program; }
		}
		
		
		public override void FirstStep()
		{
			_runningProgram = program;
			if (_runningProgram != null) {
				// A program that is not running, or the one that contains this action, is dropped,
				// so Finished returns true at once instead of waiting on itself.
				if (!_runningProgram.running || _runningProgram == ActionUtils.GetProgram(this)) {
					_runningProgram = null;
				}
			}
		}
		
		
		public override bool Finished()
		{
			if (_runningProgram == null) {
				return true;
			}
			if (_runningProgram.finished) {
				// Clearing the reference keeps later Finished calls true without reading the
				// program again.
				_runningProgram = null;
				return true;
			}
			return false;
		}
	}
}
