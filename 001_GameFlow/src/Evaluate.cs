/*
 * Adds no behaviour: it is EvaluateConditions under a second menu entry, Actions/Evaluate.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("GameFlow/Actions/Evaluate")]
    [Help("en", "Evaluates the specified conditions.")]
    [Help("es", "Evalúa las condiciones especificadas.")]
    public class Evaluate
        : EvaluateConditions
    {
    }
}
