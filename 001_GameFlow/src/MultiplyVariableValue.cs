/*
 * Multiplies a variable's stored value in place by the value a ValueAction supplies; the instance
 * Execute passes its own variable and itself to the static Execute. The static form first resolves
 * an indirect variable to its target, then switches on the target's data type to choose scalar or
 * component-wise multiplication.
 */
using UnityEngine;

namespace GameFlow
{
	/// Multiplies the numeric value of the specified @GameFlow{Variable}.
	/// <summary>
	/// Multiplica.
	/// </summary>
	/// <para>Multiplica el valor numérico de la @GameFlow{Variable} especificada.</para>
	[AddComponentMenu("GameFlow/Actions/Multiply Variable Value")]
	[Help("en", "Multiplies the numeric value of the specified @GameFlow{Variable}.")]
	[Help("es", "Multiplica el valor numérico de la @GameFlow{Variable} especificada.")]
	public class MultiplyVariableValue : VariableAction
	{
		protected override int GetDefaultIntValue() { return 1; }
		protected override float GetDefaultFloatValue() { return 1; }
		
		public override void Execute ()
		{
			Execute(variable, this);
		}
		
		public static void Execute(Variable variable, ValueAction valueAction)
		{
			if (variable == null)
				return;
			if (valueAction == null)
				return;
			
			// Indirect variables are followed one level, so the product is written to the variable
			// they point at.
			Variable v = (!variable.isIndirect) ? variable : variable.indirection;
			if (v == null)
				return;
			
			if (v.isReadOnly)
				return;
			
			switch (v.dataType) {
			case DataType.Integer:
				v.intValue = v.intValue * valueAction.intValue;
				break;
			case DataType.Float:
				v.floatValue = v.floatValue * valueAction.floatValue;
				break;
			case DataType.Vector2:
				// A scalar operand scales both components, e.g. (2,3) times 2 gives (4,6); a
				// vector operand is read as a Vector2 and multiplied by Multiply.
				switch (valueAction.GetDataType(DataType.Vector2)) {
				case DataType.Integer:
				case DataType.Float:
					v.vector2Value = v.vector2Value * valueAction.floatValue;
					break;
				case DataType.Vector2:
				case DataType.Vector3:
					v.vector2Value = v.vector2Value.Multiply(valueAction.vector2Value);
					break;
				}
				break;
			case DataType.Vector3:
				switch (valueAction.GetDataType(DataType.Vector3)) {
				case DataType.Integer:
				case DataType.Float:
					v.vector3Value = v.vector3Value * valueAction.floatValue;
					break;
				case DataType.Vector2:
				case DataType.Vector3:
					v.vector3Value = v.vector3Value.Multiply(valueAction.vector3Value);
					break;
				}
				break;
			// A data type with no case here leaves the variable unchanged.
			case DataType.Rect:
				v.rectValue = v.rectValue.Multiply(valueAction.rectValue);
				break;
			}
		}
	}
}
