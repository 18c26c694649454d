/*
 * Marks the parameter resolved by the ParameterAction base as hidden.
 */
namespace GameFlow
{
    using UnityEngine;

    /// <summary>
    /// Makes the parameter hidden.
    /// </summary>
    [AddComponentMenu("GameFlow/Actions/Hide Parameter")]
    [Help("en", "Hides the specified @GameFlow{Parameter}.")]
    [Help("es", "Oculta el parámetro (@GameFlow{Parameter}) especificado.")]
    public class HideParameter : ParameterAction
    {
        public override void Execute()
        {
            // When no parameter is resolved, the action does nothing.
            if (parameter != null)
                parameter.hidden = true;
        }
    }
}
