/*
 * Divides a Parameter's numeric value by the action's operand by passing the Parameter to
 * DivideVariableValue.Execute, so it follows the same type and read-only rules as a Variable.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("GameFlow/Actions/Divide Parameter Value")]
    [Help("en", "Divides the numeric value of the specified @GameFlow{Parameter}.")]
    [Help("es", "Divide el valor numérico del @GameFlow{Parameter} especificado.")]
    public class DivideParameterValue
        : ParameterAction
    {
        /// <summary>
        /// The default divisor is 2 for integers and floats alike.
        /// </summary>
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
            Execute(parameter, this);
        }

        public static void Execute(Parameter parameter, ValueAction valueAction)
        {
            DivideVariableValue.Execute(parameter, valueAction);
        }
    }
}
