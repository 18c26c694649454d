/*
 * Resolves the timer from the variable, falling back to the serialized field, and calls Stop with
 * true to reset and stop it. A missing target, or one that is not a Timer, is skipped.
 */
namespace GameFlow {

using UnityEngine;

/// Resets and stops the specified @GameFlow{Timer}.
[AddComponentMenu("GameFlow/Actions/Reset Timer")]
[Help("en", "Resets and stops the specified @GameFlow{Timer}.")]
[Help("es", "Reinicia y detiene el temporizador (@GameFlow{Timer}) especificado.")]
public class ResetTimer: Action {

    [SerializeField]
    Timer _target;
    [SerializeField]
    Variable _targetVar;

    /// Executes the action.
    public override void Execute() {
        var target = _targetVar.GetValue(_target) as Timer;
        if (target != null) {
            target.Stop(true);
        }
    }
}

}
