/*
 * Adds the action's value to a Variable of integer, float, Vector2, Vector3 or Rect type. The
 * static Execute, shared with the parameter version, does the work. It follows one level of
 * indirection and skips read-only targets. It then adds the value field that matches the target's
 * data type.
 */
namespace GameFlow
{
    using UnityEngine;

    [AddComponentMenu("GameFlow/Actions/Increment Variable Value")]
    [Help("es", "Incrementa el valor numérico de la @GameFlow{Variable} especificada.")]
    [Help("en", "Increments the numeric value of the specified @GameFlow{Variable}.")]
    public class IncrementVariableValue : VariableAction
    {
        protected override int GetDefaultIntValue()
        {
            return 1;
        }

        protected override float GetDefaultFloatValue()
        {
            return 1f;
        }

        public override void Execute()
        {
            Execute(variable, this);
        }

        public static void Execute(Variable variable, ValueAction valueAction)
        {
            if (variable == null) return;
            if (valueAction == null) return;

            // An indirect variable is resolved to its target once; that target is not followed any
            // further.
            Variable v = !variable.isIndirect ? variable : variable.indirection;
            if (v == null) return;
            if (v.isReadOnly) return;

            // Other data types have no case and stay unchanged; an integer of 5 with the default
            // step becomes 6.
            switch (v.dataType)
            {
                case DataType.Integer:
                    v.intValue += valueAction.intValue;
                    break;

                case DataType.Float:
                    v.floatValue += valueAction.floatValue;
                    break;

                case DataType.Vector2:
                    v.vector2Value += valueAction.vector2Value;
                    break;

                case DataType.Vector3:
                    v.vector3Value += valueAction.vector3Value;
                    break;

                case DataType.Rect:
                    v.rectValue = v.rectValue.AddRect(valueAction.rectValue);
                    break;
            }
        }
    }
}
