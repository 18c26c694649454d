/*
 * Adds this action's value to a parameter's numeric value by passing the parameter to the variable
 * increment routine, which accepts it as a Variable.
 */
namespace GameFlow
{
    using UnityEngine;

    [AddComponentMenu("GameFlow/Actions/Increment Parameter Value")]
    [Help("en", "Increments the numeric value of the specified @GameFlow{Parameter}.")]
    [Help("es", "Incrementa el valor numérico del @GameFlow{Parameter} especificado.")]
    public class IncrementParameterValue : ParameterAction
    {
        /// <summary>
        /// Unless changed, the step is 1 for both integers and floats.
        /// </summary>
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
            Execute(parameter, this);
        }

        public static void Execute(Parameter parameter, ValueAction valueAction)
        {
            IncrementVariableValue.Execute(parameter, valueAction);
        }
    }
}
