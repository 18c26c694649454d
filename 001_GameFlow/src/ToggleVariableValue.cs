using UnityEngine;


namespace GameFlow
{
	/// <summary>
	/// es@Cambia el valor booleano de una @GameFlow{Variable} especificada por su contrario.
	/// en@Toggles the boolean-value of the specified @GameFlow{Variable}.
	/// </summary>
	[AddComponentMenu("GameFlow/Actions/Toggle Variable Value")]
	[Help("en", "Toggles the boolean-value of the specified @GameFlow{Variable}.", null)]
	[Help("es", "Cambia el valor booleano de una @GameFlow{Variable} especificada por su contrario.", null)]
	public class ToggleVariableValue : VariableAction
	{
		/// <summary>
		/// Executes the action.
		/// </summary>
		public override void Execute() 
		{
			Execute(variable);
		}


		/// <summary>
		/// Executes the action.
		/// </summary>
		/// <param name="variable">The varaible to toggle.</param>
		public static void Execute(Variable variable) 
		{
			if (variable == null) return;
			
			// An indirect variable is resolved one level to the variable it points at, and that
			// variable is written.
			Variable variableInUse = variable.isIndirect ? variable.indirection : variable;
			if (variableInUse == null) return;
			
			// Read-only variables, and data types other than Boolean and Toggle, are left
			// unchanged.
			if (variableInUse.isReadOnly) return;
			
			switch (variableInUse.dataType) {
			case DataType.Boolean:
				variableInUse.boolValue = !variableInUse.boolValue;
				break;
				
			case DataType.Toggle:
				variableInUse.toggleValue = !variableInUse.toggleValue;
				break;
			}
		}
	}
}
