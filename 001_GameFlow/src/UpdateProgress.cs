using UnityEngine;


namespace GameFlow
{
	/// <summary>
	/// es@Actualiza el indicador de progreso de un @GameFlow{EditorProgram}.
	/// en@Updates the current progress of a @GameFlow{EditorProgram}.
	/// </summary>
	[AddComponentMenu("GameFlow/Actions/Update Progress")]
	[Help("es", "Actualiza el indicador de progreso de un @GameFlow{EditorProgram}.", null)]
	[Help("en", "Updates the current progress of a @GameFlow{EditorProgram}.", null)]
	public class UpdateProgress : Action, IExecutableInEditor
	{
		[SerializeField] private Variable _incrementVar;		// int
		[SerializeField] private int _increment = 1;


		public override void Execute()
		{
			// Adds the increment rather than setting the value; a negative value moves the
			// progress back.
			Progress.currentValue += _incrementVar.GetValue(_increment);
		}
	}
}
