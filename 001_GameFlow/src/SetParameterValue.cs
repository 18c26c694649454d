using System;
using UnityEngine;

namespace GameFlow
{
    [Help("es", "Modifica el valor del @GameFlow{Parameter} especificado.")]    
    [Help("en", "Sets the value of the specified @GameFlow{Parameter}.")]
    [AddComponentMenu("GameFlow/Actions/Set Parameter Value")]
    public class SetParameterValue : ParameterAction
    {
        [SerializeField] string _format;
        [SerializeField] Variable _formatVar;

        /// <summary>
        /// Formatting string used when assigning a string value.
        /// </summary>
        public string format
        {
            // The serialized _format is passed as the fallback to _formatVar.GetValue.
            get { return _formatVar.GetValue(_format); }
        }

        /// <summary>
        /// Executes this action.
        /// </summary>
        public override void Execute()
        {
            // This block itself is passed as the value source, with its own GameObject as context.
            Execute(parameter, this, gameObject, format);
        }

        /// <summary>
        /// Assigns the value of the parameter from its logical value.
        /// </summary>
        /// <param name="parameter">The <see cref="Parameter"/> to act upon.</param>
        /// <param name="action">Source <see cref="Action"/> to act upon.</param>
        /// <param name="context">Source <see cref="GameObject"/> to act upon.</param>
        /// <param name="format">@UnityAPI{String} formatting string.</param>
        public static void Execute(Parameter parameter, ValueAction action, GameObject context = null, string format = "")
        {
            // Parameters reuse the variable assignment path, so value conversion and formatting
            // behave the same as for variables.
            SetVariableValue.Execute(parameter, action, context, format);
        }
    }
}
