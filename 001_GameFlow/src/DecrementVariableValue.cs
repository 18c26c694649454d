/*
 * Subtracts the action's value from a numeric Variable. The instance Execute passes the action
 * itself as the source of the amount, and DecrementParameterValue reuses the static routine.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Decrements the numeric value of the specified @GameFlow{Variable}.")]
	[Help("es", "Decrementa el valor numérico de la @GameFlow{Variable} especificada.")]
	[AddComponentMenu("GameFlow/Actions/Decrement Variable Value")]

	public class DecrementVariableValue : VariableAction
	{
		protected override int GetDefaultIntValue() { return 1; }
		protected override float GetDefaultFloatValue() { return 1; }

		#region Execution
		
		public override void Execute()
		{
			DecrementVariableValue.Execute(this.variable, this);
		}

		public static void Execute(Variable variable, ValueAction valueAction)
		{
			if(variable == null)
				return;
			if(valueAction == null)
				return;
			
			// An indirect Variable is followed to its indirection, so the subtraction lands on the
			// Variable it points to.
			var v = variable.isIndirect ? variable.indirection : variable;
			if(v == null) return;
			// Read-only Variables are left unchanged.
			if(v.isReadOnly) return;
			
			// Only Integer, Float, Vector2, Vector3 and Rect values change; any other type is a
			// no-op. Example: int 5 with an amount of 1 becomes 4.
			switch(v.dataType)
			{
				case DataType.Integer:
					v.intValue -= valueAction.intValue;
					break;
				case DataType.Float:
					v.floatValue -= valueAction.floatValue;
					break;
				case DataType.Vector2:
					v.vector2Value -= valueAction.vector2Value;
					break;
				case DataType.Vector3:
					v.vector3Value -= valueAction.vector3Value;
					break;
				case DataType.Rect:
					// Rect values are combined through SubstractRect.
					v.rectValue = v.rectValue.SubstractRect(valueAction.rectValue);
					break;
			}
		}
		
		#endregion
	}
}
