namespace GameFlow
{
    using UnityEngine;

    /// <summary>
    /// All the behaviour comes from ParameterAction.
    /// </summary>
    [AddComponentMenu("GameFlow/Actions/Hide Parameter")]
    [Help("en", "Hides the specified @GameFlow{Parameter}.")]
    [Help("es", "Oculta el parámetro (@GameFlow{Parameter}) especificado.")]
    public class HideParameter : ParameterAction
    {
    }
}
