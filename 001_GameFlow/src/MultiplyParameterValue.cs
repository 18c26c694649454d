using UnityEngine;

namespace GameFlow
{
	/// Multiplies the numeric value of the specified @GameFlow{Parameter}.
	/// <summary>
	/// Multiplica.
	/// </summary>
	/// <para>Multiplica el valor numérico del @GameFlow{Parameter} especificado.</para>
	[AddComponentMenu("GameFlow/Actions/Multiply Parameter Value")]
	[Help("en", "Multiplies the numeric value of the specified @GameFlow{Parameter}.")]
	[Help("es", "Multiplica el valor numérico del @GameFlow{Parameter} especificado.")]
	public class MultiplyParameterValue : ParameterAction
	{
		/// <summary>
		/// Multiplying by one leaves the value unchanged, so a freshly added action is harmless.
		/// </summary>
		protected override int GetDefaultIntValue() { return 1; }
		protected override float GetDefaultFloatValue() { return 1; }

		public override void Execute ()
		{
			Execute(parameter, this);
		}

		public static void Execute(Parameter parameter, ValueAction valueAction)
		{
			// Parameters are handled exactly like variables, so both share one set of rules.
			MultiplyVariableValue.Execute(parameter, valueAction);
		}
	}
}
