/*
 * Forwards to DecrementVariableValue.Execute, passing the Parameter where a Variable is expected,
 * so both actions share one subtraction routine.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Decrements the numeric value of the specified @GameFlow{Parameter}.")]
	[Help("es", "Decrementa el valor numérico del @GameFlow{Parameter} especificado.")]
	[AddComponentMenu("GameFlow/Actions/Decrement Parameter Value")]

	public class DecrementParameterValue : ParameterAction
	{
		/// <summary>
		/// These overrides make 1 the default int and float amount.
		/// </summary>
		protected override int GetDefaultIntValue() { return 1; }
		protected override float GetDefaultFloatValue() { return 1; }

		#region Execution
		
		public override void Execute()
		{
			DecrementParameterValue.Execute(this.parameter, this);
		}

		public static void Execute(Parameter parameter, ValueAction valueAction)
		{
			DecrementVariableValue.Execute(parameter, valueAction);
		}
		
		#endregion
	}
}
