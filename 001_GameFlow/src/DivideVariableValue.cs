/*
 * Divides the value stored in a Variable, or in the Variable it points to, by the operand held in
 * the ValueAction, and writes the quotient back in place. The two overrides make 2 the default
 * divisor. The static Execute does the work so DivideParameterValue can share it.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("GameFlow/Actions/Divide Variable Value")]
    [Help("en", "Divides the numeric value of the specified @GameFlow{Variable}.")]
    [Help("es", "Divide el valor numérico de la @GameFlow{Variable} especificada.")]
    public class DivideVariableValue
        : VariableAction
    {
        protected override int GetDefaultIntValue()
        {
            return 2;
        }

        protected override float GetDefaultFloatValue()
        {
            return 2;
        }

        public override void Execute()
        {
            Execute(variable, this);
        }

        public static void Execute(Variable variable, ValueAction valueAction)
        {
            if (variable == null)
                return;
            if (valueAction == null)
                return;

            // An indirect Variable forwards to its indirection, so the quotient lands on the
            // target; a missing or read-only target is left alone.
            var selected = variable.isIndirect ? variable.indirection : variable;
            if (selected == null)
                return;
            if (selected.isReadOnly)
                return;

            // A data type not listed here, such as Object, leaves the value unchanged.
            switch (selected.dataType)
            {
                // Integer division truncates toward zero: 7 / 2 stores 3 and -7 / 2 stores -3.
                case DataType.Integer:
                    selected.intValue = selected.intValue / valueAction.intValue;
                    break;
                case DataType.Float:
                    selected.floatValue = selected.floatValue / valueAction.floatValue;
                    break;
                case DataType.Vector2:
                    selected.vector2Value = selected.vector2Value.Divide(valueAction.vector2Value);
                    break;
                case DataType.Vector3:
                    selected.vector3Value = selected.vector3Value.Divide(valueAction.vector3Value);
                    break;
                case DataType.Rect:
                    selected.rectValue = selected.rectValue.Divide(valueAction.rectValue);
                    break;
            }
        }
    }
}
